/*
 * Per-host-pool VM specifications (domain OU, size, storage, cluster, network and availability)
 * moved to and from XML. The constructor creates every nested object. UpdateNulls then clears
 * whatever the given provider type does not use. Serialize skips the nested objects and cluster
 * fields that are null, so calling UpdateNulls before a save keeps other providers' settings out
 * of the XML. Calling it before a load also stops those parts from being read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.OutputModels.Core;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.OutputModels.Template;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class Specifications : RASBaseGenericObj
    {
        #region AD

        public bool OverrideDomainOrgUnit { get; internal set; }

        public string DomainOrgUnit { get; internal set; }

        #endregion

        #region COMPUTE

        /// <summary>
        /// The Override flags are nullable so that UpdateNulls can mark them as not applicable for
        /// a provider, as opposed to simply false.
        /// </summary>
        public bool? OverrideSize { get; internal set; }

        public string VMSize { get; internal set; }

        public AVDVMSize VMSizeInfo { get; internal set; }

        #endregion

        #region STORAGE

        public bool? OverrideStorage { get; internal set; }

        public StorageDevice StorageDevices { get; internal set; }

        #endregion

        #region CLUSTER

        public bool? OverrideCluster { get; internal set; }

        public string ClusterName { get; internal set; }

        public string ClusterId { get; internal set; }

        #endregion

        #region NETWORK

        public bool? OverrideNetwork { get; internal set; }

        public Subnet Subnet { get; internal set; }

        public List<string> AWSSubnetIds { get; internal set; }

        #endregion

        #region HIGH AVAILABILITY OPTIONS

        public bool? OverrideHighAvailability { get; internal set; }

        public HighAvailability? AvailabilityOptions { get; internal set; }

        /// <summary>
        /// The zone is stored as its enum name in this private string, and that string is what gets
        /// serialized.
        /// </summary>
        private string m_AvailabilityPreferredZone { get; set; }
        public PreferredZone? AvailabilityPreferredZone
        {
            // Parsed again on every read, with null or empty giving null. A stored string that is
            // not a PreferredZone name makes Enum.Parse throw an ArgumentException when the
            // property is read.
            get => string.IsNullOrEmpty(m_AvailabilityPreferredZone) ? null : (PreferredZone?) Enum.Parse(typeof(PreferredZone), m_AvailabilityPreferredZone);
            set => m_AvailabilityPreferredZone = value != null ? value.ToString() : null;
        }
        #endregion

        public Specifications()
        {
            VMSizeInfo = new AVDVMSize();
            StorageDevices = new StorageDevice();
            // The default subnet is of the NutanixPC type, and UpdateNulls keeps Subnet only for
            // that provider.
            Subnet = new Subnet(SubnetType.NutanixPC);
            AWSSubnetIds = new List<string>();
        }

        /// <summary>
        /// What each provider keeps. AWSEC2 keeps size, network, storage, AWS subnet ids and
        /// VMSize. Azure keeps size, VMSize and high availability. AVD keeps size, VMSizeInfo and
        /// high availability. NutanixPC keeps network, cluster and Subnet. Every other provider
        /// loses all of these, while the domain OU fields are never cleared.
        /// </summary>
        internal void UpdateNulls(ProviderMajorType providerType)
        {
            if (providerType != ProviderMajorType.AWSEC2 && providerType != ProviderMajorType.Azure &&
                providerType != ProviderMajorType.AVD)
                OverrideSize = null;

            if (providerType != ProviderMajorType.AWSEC2 && providerType != ProviderMajorType.NutanixPC)
                OverrideNetwork = null;

            if (providerType != ProviderMajorType.AWSEC2)
            {
                OverrideStorage = null;
                StorageDevices = null;
                AWSSubnetIds = null;
            }

            if (providerType != ProviderMajorType.NutanixPC)
            {
                OverrideCluster = null;
                ClusterName = null;
                ClusterId = null;
                Subnet = null;
            }

            if (providerType != ProviderMajorType.AWSEC2 && providerType != ProviderMajorType.Azure)
                VMSize = null;

            if (providerType != ProviderMajorType.AVD)
                VMSizeInfo = null;

            if (providerType != ProviderMajorType.Azure && providerType != ProviderMajorType.AVD)
            {
                OverrideHighAvailability = null;
                AvailabilityOptions = null;
                // This goes through the public setter, which sets the backing string to null.
                AvailabilityPreferredZone = null;
            }
        }

        internal override string GetObjectTableDesc()
        {
            return "Host Pool Specifications Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            OverrideDomainOrgUnit = RASSerialize.Property(OverrideDomainOrgUnit, bLoad, ref parentNode, "OverrideOU");
            DomainOrgUnit = RASSerialize.Property(DomainOrgUnit, bLoad, ref parentNode, "DomOU");

            OverrideSize = RASSerialize.Property(OverrideSize, bLoad, ref parentNode, "OverwriteSize", false);
            VMSize = RASSerialize.Property(VMSize, bLoad, ref parentNode, "VMSize", false);
            // The AVD size details come from the nested Azure/VMSize element, relative to
            // parentNode. If that element is absent, VMSizeInfo is left as it is.
            var azureNode = parentNode.SelectSingleNode("Azure/VMSize");
            if (azureNode != null) VMSizeInfo.Serialize(bLoad, ref azureNode);

            OverrideStorage = RASSerialize.Property(OverrideStorage, bLoad, ref parentNode, "OverrideStorage", false);
            if (StorageDevices != null) StorageDevices.Serialize(bLoad, ref parentNode);

            // On load these are always read. On save they are written only if not null, so a
            // cluster cleared by UpdateNulls is omitted. The cluster values are persisted under
            // the element names FldrName and FldrID.
            if (bLoad || ClusterName != null) ClusterName = RASSerialize.Property(ClusterName, bLoad, ref parentNode, "FldrName", false);
            if (bLoad || ClusterId != null) ClusterId = RASSerialize.Property(ClusterId, bLoad, ref parentNode, "FldrID", false);
            // The network override flag is persisted under the element name SubnetSource.
            OverrideNetwork = RASSerialize.Property(OverrideNetwork, bLoad, ref parentNode, "SubnetSource", false);
            if (Subnet != null) Subnet.Serialize(bLoad, ref parentNode);

            // The list is persisted as one comma-separated value under Subnets and skipped when
            // null.
            if (AWSSubnetIds != null) AWSSubnetIds = RASSerialize.CSVList(AWSSubnetIds, bLoad, ref parentNode, "Subnets");


            OverrideHighAvailability = RASSerialize.Property(OverrideHighAvailability, bLoad, ref parentNode, "OverrideHighAvailability", false);
            AvailabilityOptions = RASSerialize.Property<HighAvailability?>(AvailabilityOptions, bLoad, ref parentNode, "AvailabilityOptions", false);
            // The private string is serialized rather than the enum property, so an unparseable
            // value can load without error and only fails when AvailabilityPreferredZone is read.
            m_AvailabilityPreferredZone = RASSerialize.Property(m_AvailabilityPreferredZone, bLoad, ref parentNode, "AvailabilityPreferredZone", false);
        }
    }
}
