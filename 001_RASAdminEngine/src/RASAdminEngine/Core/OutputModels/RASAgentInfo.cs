/*
 * Agent status models that are read from and written to XML, layered in three levels. Each level's
 * Serialize calls its base first and then handles its own fields. The base level covers state,
 * server type, server name, numeric ID and site. The middle level adds agent version and an
 * enabled flag. The top level adds verification, OS, log level and an optional AgentInfo child
 * node, handling only as much as the enabled, verified and server-type gates allow. Loading and
 * saving share one path, selected by bLoad.
 */
namespace RASAdminEngine.Core.OutputModels
{
    using System;
    using System.Xml;
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.Services;
    using System.Globalization;

    /// <summary>
    /// Agent summary.
    /// </summary>
    public class RASAgentInfo : RASBaseGenericObj
    {
        public RASAgentInfo()
            : base()
        {
            // Gives the agent a defined state before any Serialize call.
            this.AgentState = AgentState.Unknown;
        }

        [FormatTableView(1, 30)]
        public String Id
        {
            get
            {
                // Prefers the string ID and falls back to the numeric ServerID. For example, with
                // no string ID and m_IdInt 42 this returns "42". The setter writes only the string
                // form, so the numeric ID stays as loaded.
                return !String.IsNullOrEmpty(this.m_IdStr)
                ? m_IdStr
                : m_IdInt.ToString(CultureInfo.CurrentCulture);
            }

            internal set { this.m_IdStr = value; }
        }

        [FormatTableView(0, 8)]
        public uint SiteId
        {
            get { return this.m_SiteId; }
            internal set { this.m_SiteId = value; }
        }

        [FormatTableView(3, 10)]
        public AgentState AgentState
        {
            get { return this.m_AgentState; }

            internal set
            {
                this.m_AgentState = value;
            }
        }

        [FormatTableView(2, 11)]
        public RASServerType ServerType { get; internal set; }

        internal String m_ServerName { get; set; }

        internal uint m_IdInt { get; set; }

        internal String m_IdStr { get; set; } // For the new License Sever

        internal AgentState m_AgentState { get; set; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The AgentState value is stored under the DisabledReason element, not under an
            // element named after the property.
            this.AgentState =
                RASSerialize.Property<AgentState>(this.AgentState, bLoad, ref parentNode, "DisabledReason", false);
            
            this.ServerType =
                RASSerialize.Property<RASServerType>(this.ServerType, bLoad, ref parentNode, "SrvTypeInt", false);
            // Only on load, a LicenseServer type becomes Provider, so loaded objects never carry
            // LicenseServer. A save writes whatever ServerType holds.
            if (bLoad && this.ServerType == RASServerType.LicenseServer) // Old Server
            {
                this.ServerType = RASServerType.Provider;
            }

            this.m_ServerName =
                RASSerialize.Property<String>(this.m_ServerName, bLoad, ref parentNode, "ServerName", false);

            this.m_IdInt =
                RASSerialize.Property<uint>(this.m_IdInt, bLoad, ref parentNode, "ServerID", false);

            this.SiteId =
                RASSerialize.Property<uint>(this.SiteId, bLoad, ref parentNode, "SiteID", false);
        }

        internal override String GetObjectTableDesc()
        {
            return NoTableDesc();
        }

        /// <summary>
        /// Gets the host name or the ipv4 address of the agent.
        /// </summary>
        /// <returns> host name or the ipv4 address of the agent.</returns>
        internal virtual String GetAgentServerName()
        {
            return this.m_ServerName;
        }

        internal virtual uint GetAgentPort()
        {
            return 0; // Default value from the agent, in the case that the value is not returned.
        }
    }

    /// <summary>
    /// Agent summary.
    /// </summary>
    public class RASBaseServerAgentInfo : RASAgentInfo
    {
        public RASBaseServerAgentInfo()
            : base()
        {
        }

        /// <summary>
        /// It reflects the agent version.
        /// </summary>
        /// <value> agent version.</value>
        public String AgentVer { get; internal set; }

        /// <summary>
        /// Starts true. The top-level Serialize uses it to decide whether the AgentInfo child and
        /// the later fields are handled.
        /// </summary>
        internal bool m_Enabled { get; set; } = true;

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The base runs first so that ServerType and the IDs are set before this level's
            // fields.
            base.Serialize(bLoad, ref parentNode);

            this.AgentVer =
                RASSerialize.Property<String>(this.AgentVer, bLoad, ref parentNode, "AgentVer", false);

            this.m_Enabled =
                RASSerialize.Property<bool>(this.m_Enabled, bLoad, ref parentNode, "ServerEnabled", false);
        }
    }

    /// <summary>
    /// Agent summary.
    /// </summary>
    public class RASServerAgentInfo : RASBaseServerAgentInfo
    {
        public RASServerAgentInfo()
            : base()
        {
        }

        [FormatTableView(4, 12)]
        public String Server
        {
            // Shares m_ServerName with GetAgentServerName, so setting Server changes what that
            // method returns.
            get { return this.m_ServerName; }
            internal set { this.m_ServerName = value; }
        }

        public RASLogLevel LogLevel { get; internal set; } = RASLogLevel.Standard;

        public String ServerOS { get; internal set; }

        internal bool m_Verified { get; set; } = false;

        internal bool m_ServerSettingsEnabled { get; set; } = false;

        // AgentInfo
        public String ServiceStartTime { get; internal set; }

        public String SystemBootTime { get; internal set; }

        public UInt32 UnhandledExceptions { get; internal set; }

        public String MachineId { get; internal set; }

        /// <summary>
        /// Works on the AgentInfo child node, not the parent. It runs after the base Serialize, so
        /// its AgentVer overwrites the value taken from the parent node.
        /// </summary>
        internal virtual void SerializeAgentInfo(bool bLoad, ref XmlNode AgentInfoNode)
        {
            this.ServiceStartTime =
                RASSerialize.Property<String>(this.ServiceStartTime, bLoad, ref AgentInfoNode, "StartTime", false);

            this.SystemBootTime =
                RASSerialize.Property<String>(this.SystemBootTime, bLoad, ref AgentInfoNode, "BootTime", false);

            this.UnhandledExceptions =
                RASSerialize.Property<uint>(this.UnhandledExceptions, bLoad, ref AgentInfoNode, "CrashCount", false);

            this.MachineId =
                RASSerialize.Property<String>(this.MachineId, bLoad, ref AgentInfoNode, "MachineId", false);

            this.AgentVer =
                RASSerialize.Property<String>(this.AgentVer, bLoad, ref AgentInfoNode, "AgentVer", false);
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The base must run first because the gates below read m_Enabled and ServerType, which
            // are set there.
            base.Serialize(bLoad, ref parentNode);

            this.m_ServerSettingsEnabled =
                RASSerialize.Property<bool>(this.m_ServerSettingsEnabled, bLoad, ref parentNode, "ServerSettingsEnabled", false);

            // When both the server and its settings are disabled, the remaining fields are skipped
            // and keep their defaults, such as LogLevel Standard and m_Verified false.
            if (!this.m_Enabled && !this.m_ServerSettingsEnabled)
            {
                return;
            }

            this.m_Verified =
                RASSerialize.Property<bool>(this.m_Verified, bLoad, ref parentNode, "ServerVerified", false);

            // HALB doesn't implement ServerVerified, but in this workaround it is always setted as status = unverified (offline).
            if (!this.m_Verified && this.ServerType != RASServerType.VDITemplate && this.ServerType != RASServerType.HALB)
            {
                // Unverified servers stop here, except VDI templates and HALB, which go on to the
                // OS and log level.
                return;
            }

            // ServerOS is skipped for VDI templates and sites.
            if (this.ServerType != RASServerType.VDITemplate && this.ServerType != RASServerType.Site)
            {
                this.ServerOS =
                    RASSerialize.Property<String>(this.ServerOS, bLoad, ref parentNode, "ServerOS", false);
            }

            this.LogLevel =
                RASSerialize.Property<RASLogLevel>(this.LogLevel, bLoad, ref parentNode, "LogLevel", false);

            // The AgentInfo child is handled only when the server itself is enabled. With only
            // settings enabled, the method ends after LogLevel. A missing child node is skipped.
            if (this.m_Enabled)
            {
                XmlNode AgentInfoNode = parentNode.SelectSingleNode("AgentInfo"); // IAgentInfo.
                if (AgentInfoNode != null)
                {
                    this.SerializeAgentInfo(bLoad, ref AgentInfoNode);
                }
            }
        }
    }
}
