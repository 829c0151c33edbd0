/*
 * Models one AVD custom host: its name, host pool, OS, power state, Azure placement and a set of
 * internal VM details, all filled in by Serialize from named XML children. Several public values
 * are derived rather than stored. HostPool is cut from the host pool's Azure id, HostState is
 * mapped from the raw power state, and Host and ProviderId read and write the inherited m_Name and
 * m_ProviderId. The security type is kept as a string during serialization and becomes an enum
 * only when m_SecurityType is read.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System.Net;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDCustomHost : VirtualRASListObj
    {
        [FormatTableView(2, 12)]
        public string Host { get { return m_Name; } internal set { m_Name = value; } }
        [FormatTableView(3, 12)]
        public string HostPool => m_HostPoolAzureId?.Substring(m_HostPoolAzureId.LastIndexOf("/") + 1);
        [FormatTableView(4, 12)]
        public string HostOS { get; internal set; }
        [FormatTableView(5, 12)]
        public PowerState HostState { get { return GetAVDHostPowerState(); } set { } }
        public string ResourceGroup { get; internal set; }
        public string Location { get; internal set; }
        public string VirtualNetwork { get; internal set; }
        [FormatTableView(1, 8)]
        public uint ProviderId { get { return m_ProviderId; } set { m_ProviderId = value; } }
        [FormatTableView(0, 12)]
        public string AzureId { get; internal set; }

        internal AVDCustomHostPowerState m_AVDCustomHostPowerstate { get; set; }
        internal string m_VMSize { get; set; }
        internal IPAddress m_IPAddress { get; set; }
        internal string m_HostPoolAzureId { get; set; }
        internal string m_HostPoolId { get; set; }
        internal bool m_Enabled { get; set; }
        internal uint m_HostPoolMapId { get; set; }
        internal uint m_HostSessions { get; set; }
        internal uint m_AVDHostLogonStatus { get; set; }
        internal string m_AVDWorkspace { get; set; }
        internal string m_AgentVersion { get; set; }
        internal string m_AssignedUser { get; set; }
        internal string m_Description { get; set; }
        internal string m_FriendlyName { get; set; }
        internal string m_VMId { get; set; }
        /// <summary>
        /// Parses m_SecurityTypeStr by member name each time it is read. Enum.Parse is
        /// case-sensitive here. It throws ArgumentNullException when the string was never set, and
        /// ArgumentException when the string is not a SecurityType name. The setter stores the
        /// enum's name, which round-trips.
        /// </summary>
        internal OutputModels.Template.SecurityType m_SecurityType
        {
            get { return (OutputModels.Template.SecurityType)System.Enum.Parse(typeof(OutputModels.Template.SecurityType), m_SecurityTypeStr); }
            set { m_SecurityTypeStr = value.ToString(); }
        }
        private string m_SecurityTypeStr { get; set; }
        internal bool m_EnableSecureBoot { get; set; }
        internal bool m_IntegrityMonitoring { get; set; }
        internal bool m_EnableVTPM { get; set; }

        /// <summary>
        /// Collapses the AVD states into the shared PowerState set. Stopping and Deallocating both
        /// become PoweringOff, and Stopped and Deallocated both become PoweredOff. Any state not
        /// listed, including the enum's default, gives Unknown.
        /// </summary>
        private PowerState GetAVDHostPowerState()
        {
            switch (m_AVDCustomHostPowerstate)
            {
                case AVDCustomHostPowerState.Starting:
                    return PowerState.PoweringOn;
                case AVDCustomHostPowerState.Running:
                    return PowerState.PoweredOn;
                case AVDCustomHostPowerState.Stopping:
                case AVDCustomHostPowerState.Deallocating:
                    return PowerState.PoweringOff;
                case AVDCustomHostPowerState.Stopped:
                case AVDCustomHostPowerState.Deallocated:
                    return PowerState.PoweredOff;
                default:
                    return PowerState.Unknown;
            }
        }
        internal override uint GetDBTableID()
        {
            return (uint)RASObject.AVDCustomHost;
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD Custom Host";
        }
        /// <summary>
        /// No overridden settings are loaded for custom hosts.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session) { }
        /// <summary>
        /// Only the raw string m_SecurityTypeStr goes through XML, so a missing or unexpected
        /// SecurityType value fails later when m_SecurityType is read, not here. Host is serialized
        /// through its property, so the "name" element lands in m_Name.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            m_AVDCustomHostPowerstate = RASSerialize.Property(m_AVDCustomHostPowerstate, bLoad, ref parentNode, "powerstate");
            this.Host = RASSerialize.Property(this.Host, bLoad, ref parentNode, "name");
            m_HostPoolAzureId = RASSerialize.Property(m_HostPoolAzureId, bLoad, ref parentNode, "WVDHostPool");
            m_HostPoolId = RASSerialize.Property(m_HostPoolId, bLoad, ref parentNode, "HostPoolID");
            HostOS = RASSerialize.Property(HostOS, bLoad, ref parentNode, "osName");
            ResourceGroup = RASSerialize.Property(ResourceGroup, bLoad, ref parentNode, "resourcegroups");
            Location = RASSerialize.Property(Location, bLoad, ref parentNode, "location");
            VirtualNetwork = RASSerialize.Property(VirtualNetwork, bLoad, ref parentNode, "networkProfile");
            AzureId = RASSerialize.Property(AzureId, bLoad, ref parentNode, "AzureID");
            m_VMSize = RASSerialize.Property(m_VMSize, bLoad, ref parentNode, "VMSize");
            m_IPAddress = RASSerialize.Property(m_IPAddress, bLoad, ref parentNode, "ipAddress");
            m_Enabled = RASSerialize.Property(m_Enabled, bLoad, ref parentNode, "Enabled");
            m_HostPoolMapId = RASSerialize.Property(m_HostPoolMapId, bLoad, ref parentNode, "HostPoolMapID");
            m_HostSessions = RASSerialize.Property(m_HostSessions, bLoad, ref parentNode, "HostSessions");
            m_AVDHostLogonStatus = RASSerialize.Property(m_AVDHostLogonStatus, bLoad, ref parentNode, "WVDHostLogonStatus");
            m_AVDWorkspace = RASSerialize.Property(m_AVDWorkspace, bLoad, ref parentNode, "WVDWorkspace");
            m_AgentVersion = RASSerialize.Property(m_AgentVersion, bLoad, ref parentNode, "agentVersion");
            m_AssignedUser = RASSerialize.Property(m_AssignedUser, bLoad, ref parentNode, "assignedUser");
            m_Description = RASSerialize.Property(m_Description, bLoad, ref parentNode, "description");
            m_FriendlyName = RASSerialize.Property(m_FriendlyName, bLoad, ref parentNode, "friendlyName");
            m_VMId = RASSerialize.Property(m_VMId, bLoad, ref parentNode, "vmId");
            m_SecurityTypeStr = RASSerialize.Property(m_SecurityTypeStr, bLoad, ref parentNode, "SecurityType");
            m_EnableSecureBoot = RASSerialize.Property(m_EnableSecureBoot, bLoad, ref parentNode, "SecureBootEnabled");
            m_EnableVTPM = RASSerialize.Property(m_EnableVTPM, bLoad, ref parentNode, "vTPMEnabled");
            m_IntegrityMonitoring = RASSerialize.Property(m_IntegrityMonitoring, bLoad, ref parentNode, "IntegrityMonitoring");
        }
    }
}
