/*
 * Holds a site's default session settings, identified by RASDefaultObject.ConnectionSettings: idle
 * and cached session timeouts, the logoff idle mode, FIPS mode and replication. Serialize maps
 * them to XML in one pass for load and save, and also stores the internal ControllerTimeout.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASSessionSetting : RASBaseGenericDefaultObj
    {
        [FormatTableView((uint)ETableViewOrder.Order1, (uint)ETableViewGroups.Security)]
        public FIPSModeSett FIPSMode { get; internal set; }

        public uint RemoteIdleSessionTimeout { get; internal set; }

        public uint LogoffIdleSessionTimeout { get; internal set; }

        public IdleMode LogoffSessionIdleMode { get; internal set; }

        public uint CachedSessionTimeout { get; internal set; }

        public bool ReplicateSettings { get; internal set; }
        [FormatTableView((uint)ETableViewOrder.Order0, (uint)ETableViewGroups.Identity)]
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }

        /// <summary>
        /// This value is internal to the assembly yet is loaded and saved along with the public
        /// values.
        /// </summary>
        internal uint ControllerTimeout { get; set; }

        internal override uint GetDefaultType()
        {
            return (uint)RASDefaultObject.ConnectionSettings;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Session Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Property names differ from their keys: LogoffIdleSessionTimeout, for example, is
            // stored under XML_STR_ClientIdleLogoffTimeout.
            RemoteIdleSessionTimeout = RASSerialize.Property<uint>(RemoteIdleSessionTimeout, bLoad, ref parentNode, Defines.XML_STR_SessionIdleTimeout);
            LogoffIdleSessionTimeout = RASSerialize.Property<uint>(LogoffIdleSessionTimeout, bLoad, ref parentNode, Defines.XML_STR_ClientIdleLogoffTimeout);
            LogoffSessionIdleMode = RASSerialize.Property<IdleMode>(LogoffSessionIdleMode, bLoad, ref parentNode, Defines.XML_STR_LogOffSessionIdleMode);
            CachedSessionTimeout = RASSerialize.Property<uint>(CachedSessionTimeout, bLoad, ref parentNode, Defines.XML_STR_CahcedSessionTimeout);
            ReplicateSettings = RASSerialize.Property<bool>(ReplicateSettings, bLoad, ref parentNode, Defines.XML_STR_Replicate);
            // FIPSMode, like LogoffSessionIdleMode, goes through Property as its enum type.
            FIPSMode = RASSerialize.Property<FIPSModeSett>(FIPSMode, bLoad, ref parentNode, Defines.XML_STR_FIPSMode);

            ControllerTimeout = RASSerialize.Property<uint>(ControllerTimeout, bLoad, ref parentNode, Defines.XML_STR_ControllerTimeout);
        }
    }
}
