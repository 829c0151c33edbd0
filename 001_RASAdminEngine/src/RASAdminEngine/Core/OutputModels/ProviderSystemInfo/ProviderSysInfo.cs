/*
 * Provider status models built on the generic server status. ProviderSysInfo adds provider fields
 * only when the base-loaded ServerType is Provider. Broker and connection counts are read only
 * when the inherited m_Verified flag is set. ProviderSysInfoHost and ProviderSysInfoHostApp also
 * load a host list from "Guest0" nodes. They then stamp each host's Session with this server's
 * m_IdInt and the host's HostID, skipping hosts that have no Session.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Interfaces;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ProviderSystemInfo
{
    public class ProviderSysInfo : ServerStatusInfo
    {
        /// <summary>
        /// Stays Off unless a VDIHostHAState value is loaded.
        /// </summary>
        public HighAvailabilityState HighAvailabilityState { get; internal set; } = HighAvailabilityState.Off;
        [LegacyName("PreferredBroker", APIVersion.v4)]
        public string ConnectedConnectionBroker { get; internal set; }
        public uint ActiveConnections { get; internal set; }
        public string VDIAgent { get; internal set; }
        public string FriendlyName { get; internal set; }

        //internal is fine with Get-
        internal bool m_CanLinkClones { get; set; }
        internal bool m_CanSuspendGuests { get; set; }
        internal TemplateMethod m_TemplateMethod { get; set; }

        public ProviderSysInfo() : base()
        {
        }

        //Used to indicate which xml object we need to send
        internal override uint GetStatusObjType() { return 2; } //ServerType.Provider

        //Formatting functions - provide default implementations
        internal override string GetObjectTableDesc() { return "Provider status System Information"; }
        /// <summary>
        /// The agent name used for this server status is the VDIAgent value loaded below.
        /// </summary>
        internal override string GetAgentServerName() { return VDIAgent; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // For any other server type, only the fields handled by the base class are filled.
            if (ServerType != RASServerType.Provider) return;

            FriendlyName = RASSerialize.Property(FriendlyName, bLoad, ref parentNode, "ServerName", true);
            Server = RASSerialize.Property(Server, bLoad, ref parentNode, "ProviderHost", true);
            VDIAgent = RASSerialize.Property(VDIAgent, bLoad, ref parentNode, "VDIAgent", true);
            HighAvailabilityState = RASSerialize.Property(HighAvailabilityState, bLoad, ref parentNode, "VDIHostHAState");

            // When m_Verified is false, ConnectedConnectionBroker and ActiveConnections keep their
            // previous or default values.
            if (m_Verified)
            {
                ConnectedConnectionBroker = RASSerialize.Property(ConnectedConnectionBroker, bLoad, ref parentNode, "ConnPA");
                ActiveConnections = RASSerialize.Property(ActiveConnections, bLoad, ref parentNode, "ActConn");
            }

            // These capability flags are read whether or not the server is verified.
            m_CanLinkClones = RASSerialize.Property(m_CanLinkClones, bLoad, ref parentNode, "CanLinkClones");
            m_CanSuspendGuests = RASSerialize.Property(m_CanSuspendGuests, bLoad, ref parentNode, "CanSuspendGuests");
            m_TemplateMethod = RASSerialize.Property(m_TemplateMethod, bLoad, ref parentNode, "TemplateMethod");
        }
    }

    public class ProviderSysInfoHost : ProviderSysInfo
    {
        /// <summary>
        /// Hosts without applications. ProviderSysInfoHostApp holds the variant whose hosts carry
        /// application lists.
        /// </summary>
        public List<ProviderHost> Hosts { get; internal set; }

        public ProviderSysInfoHost() : base()
        {
            Hosts = new List<ProviderHost>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // The list reads from "Guest0" nodes under this server's node, after the provider
            // fields are loaded.
            RASSerialize.List(Hosts, bLoad, ref parentNode, "Guest0");

            foreach (ProviderHost rec in Hosts)
            {
                // Hosts loaded without a Session child have a null Session and are skipped.
                if (rec.Session != null)
                {
                    // This ties each session to the server that reported it and to its host, for
                    // later lookups.
                    rec.Session.ServerID = m_IdInt;
                    rec.Session.HostId = rec.HostID;
                }
            }
        }
    }

    public class ProviderSysInfoHostApp : ProviderSysInfo
    {
        public List<ProviderHostApp> Hosts { get; internal set; }

        public ProviderSysInfoHostApp() : base()
        {
            Hosts = new List<ProviderHostApp>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            RASSerialize.List(Hosts, bLoad, ref parentNode, "Guest0");

            // The loop variable is the base ProviderHost type. The stamping is the same as in
            // ProviderSysInfoHost.
            foreach (ProviderHost rec in Hosts)
            {
                if (rec.Session != null)
                {
                    rec.Session.ServerID = m_IdInt;
                    rec.Session.HostId = rec.HostID;
                }
            }
        }
    }
} //namespace RASAdminEngine.Core.OutputModels
