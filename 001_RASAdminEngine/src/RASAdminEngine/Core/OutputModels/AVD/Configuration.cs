using System;
using System.Xml;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    /// <summary>
    /// Gathers group of settings for AVD Host pool services.
    /// </summary>
    public class Configuration : RASBaseGenericObj
    {
        /// <summary>
        /// AVD HOst Pool type. Determine if this host pool serves Personal or Pooled scenario.
        /// </summary>
        public PoolType PoolType
        {
            // The getter parses the backing string on every read. Reading it while the string is
            // still null throws, because Enum.Parse rejects null.
            get { return (PoolType)Enum.Parse(typeof(PoolType), m_PoolType); }
            internal set { m_PoolType = value.ToString(); }
        }

        /// <summary>
        /// The enum is stored as a string so that a value never loaded stays null instead of
        /// falling to the enum's first member.
        /// </summary>
        private string m_PoolType { get; set; }

        /// <summary>
        /// Personal variation only - determine if all possible shared app/desktop infrastructure should be used automatically for new user assignment
        /// </summary>
        public PublishingType PublishingType
        {
            get { return (PublishingType)Enum.Parse(typeof(PublishingType), m_PublishingType); }
            internal set { m_PublishingType = value.ToString(); }
        }

        private string m_PublishingType { get; set; }

        /// <summary>
        /// AVD Host Pool provisioning status 
        /// </summary>
        public ProvisioningType ProvisioningType { get; internal set; }

        /// <summary>
        /// AVD Host Pool load balancing algorithm
        /// </summary>
        public LoadBalancerType LoadBalancerType
        {
            get { return (LoadBalancerType)Enum.Parse(typeof(LoadBalancerType), m_LoadBalancerType); }
            internal set { m_LoadBalancerType = value.ToString(); }
        }

        private string m_LoadBalancerType { get; set; }

        /// <summary>
        /// this flag determines if all available session hosts should be powered on (wake-up) when a user session gets sent to the host pool.
        /// </summary>
        public bool PowerOnHost { get; internal set; }

        /// <summary>
        /// AVD specific host pool setting that allows AVD Azure to deploy a regional AVD control plane for testing.
        /// </summary>
        public bool ValidationEnvironment { get; internal set; }

        /// <summary>
        /// Configuration settings default constructor
        /// </summary>
        public Configuration()
        {
        }

        /// <summary>
        /// Configuration setting copy constructor
        /// </summary>
        /// <param name="settings"></param>
        public Configuration(Configuration settings)
        {
            // The getters are only read when the backing string is set, because reading an unset
            // one would throw.
            if (settings.m_PoolType != null) PoolType = settings.PoolType;
            if (settings.m_PublishingType != null) PublishingType = settings.PublishingType;
            // ProvisioningType, PowerOnHost and ValidationEnvironment are plain values with no
            // parse step, so they copy without a check.
            ProvisioningType = settings.ProvisioningType;
            if (settings.m_LoadBalancerType != null) LoadBalancerType = settings.LoadBalancerType;
            PowerOnHost = settings.PowerOnHost;
            ValidationEnvironment = settings.ValidationEnvironment;
        }

        internal override string GetObjectTableDesc()
        {
            return "AVD Host Pool Configuration Settings";
        }

        /// <summary>
        /// Nothing is read or written when there is no "Azure" child node, and every property then
        /// keeps its current value.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            var azNode = parentNode.SelectSingleNode("Azure");

            if (azNode != null)
            {
                // The three enum settings go through their string fields, so their text is kept
                // exactly as stored.
                m_PoolType = RASSerialize.Property(m_PoolType, bLoad, ref azNode, "hostPoolType");
                m_PublishingType = RASSerialize.Property(m_PublishingType, bLoad, ref azNode, "preferredAppGroupType");
                // Provision, PowerHostsOnDemand and DefaultLicenseType are stored on the parent
                // node. The other keys live under the Azure node.
                ProvisioningType = RASSerialize.Property(ProvisioningType, bLoad, ref parentNode, "Provision");
                m_LoadBalancerType = RASSerialize.Property(m_LoadBalancerType, bLoad, ref azNode, "loadBalancerType");
                PowerOnHost = RASSerialize.Property(PowerOnHost, bLoad, ref parentNode, "PowerHostsOnDemand");
                ValidationEnvironment = RASSerialize.Property(ValidationEnvironment, bLoad, ref azNode, "validationEnvironment");
                LimitHosts = RASSerialize.Property(LimitHosts, bLoad, ref azNode, "maxSessionLimit");
                DefaultLicenseType = RASSerialize.Property(DefaultLicenseType, bLoad, ref parentNode, "DefaultLicenseType");
            }
        }

        /// <summary>
        /// For Pooled HostPool, you can define the maximum number of users that can connect to each session host at the same time.
        /// Sessions on Personal desktop will be considered as 1. If not defined, default value is "Unlimited".
        /// Load balancing algorithm still applies even if the desired user count wasn't reached.
        /// </summary>
        public uint? LimitHosts { get; internal set; } = 50;

        /// <summary>
        /// Default license type for Hosts
        /// </summary>
        public AVDLicenseType DefaultLicenseType { get; internal set; }
    }
}
