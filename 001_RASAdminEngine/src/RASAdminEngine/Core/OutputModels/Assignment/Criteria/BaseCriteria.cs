using System.Xml;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria
{
    /// <summary>
    /// Base Criteria object
    /// </summary>
    public class BaseCriteria : RASBaseGenericObj
    {
        /// <summary>
        /// Base constructor.
        /// </summary>
        public BaseCriteria()
        {
            // Every sub-criterion is created up front, because Serialize and FillLegacyDefaults
            // dereference all of them without null checks.
            SecurityPrincipals = new SecurityPrincipalsCriteria();
            Gateways = new GatewaysCriteria();
            OSs = new OSsCriteria();
            IPs = new IPsCriteria();
            HardwareIDs = new HardwareIDsCriteria();
            // Devices and themes are kept internal here. Only the subclasses that need them make
            // them public, yet every subclass still serializes them.
            m_Devices = new DevicesCriteria();
            m_Themes = new ThemesCriteria();
        }

        /// <summary>
        /// List of Security principals
        /// </summary>
        public SecurityPrincipalsCriteria SecurityPrincipals { get; internal set; }
        
        /// <summary>
        /// List of Gateways
        /// </summary>
        public GatewaysCriteria Gateways { get; internal set; }
        
        /// <summary>
        /// Alowed/Restricted OSs
        /// </summary>
        public OSsCriteria OSs { get; internal set; }
        
        /// <summary>
        /// List of allowed IPs/Subnets
        /// </summary>
        public IPsCriteria IPs { get; internal set; }
        
        /// <summary>
        /// List of allowed Hardware IDs
        /// </summary>
        public HardwareIDsCriteria HardwareIDs { get; internal set; }
        
        /// <summary>
        /// List of allowed Devices
        /// </summary>
        internal DevicesCriteria m_Devices { get; set; }
        
        /// <summary>
        /// List of allowed Themes
        /// </summary>
        internal ThemesCriteria m_Themes { get; set; }

        /// <summary>
        /// The access mode is internal in the base class. ClientPolicy, MFA and PubItem criteria
        /// expose it as Access.
        /// </summary>
        internal AccessType m_Access { get; set; } = AccessType.AllowCriteriaWhen;

        internal override string GetObjectTableDesc()
        {
            return "Criteria";
        }

        /// <summary>
        /// All parts are written to the same parent node, each under its own "Flt_" and list keys,
        /// so the order only affects where they appear in the node.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            SecurityPrincipals.Serialize(bLoad, ref parentNode);
            Gateways.Serialize(bLoad, ref parentNode);
            OSs.Serialize(bLoad, ref parentNode);
            IPs.Serialize(bLoad, ref parentNode);
            HardwareIDs.Serialize(bLoad, ref parentNode);
            m_Access = RASSerialize.Property(m_Access, bLoad, ref parentNode, "allow", false);
            m_Devices.Serialize(bLoad, ref parentNode);
            m_Themes.Serialize(bLoad, ref parentNode);
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            
        }
    }
}
