/*
 * Holds a gateway server's status snapshot, plus a small default-site settings type, for display
 * in table view. Serialize reads the public counters, the cipher settings and the internal
 * per-service flags, ports and binding addresses from an XML node, or writes them to it, through
 * the Property helper. The endpoint getters then build display strings on demand from those
 * internal members, with m_IPVer choosing the IPv4 part, the IPv6 part or both. Overridden
 * base-class hooks supply the agent port, the status object type and the table heading.
 * GatewayDefaultSiteSettings only adds a site id and its own heading.
 */
using System;
using System.Text;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// The GatewaySysInfo class defines extra properties of the Gateway server Status 
    /// object for display, and provides method to show the info in table view
    /// </summary>
    public class GatewaySysInfo : ServerStatusInfo
    {
        #region Server Status Info properties
        /// <summary>
        /// Mode, the cipher settings, AvailableIPs and PreferredBroker are filled by Serialize from
        /// the ForwardingMode, GWSSL*, LocalIPList and ConnPA entries. They keep their current
        /// values when the node is not a verified gateway reply.
        /// </summary>
        public GatewayMode Mode { get; internal set; }
        public CipherStrength CipherStrength { get; internal set; }
        public string CipherStr { get; internal set; }
        public bool CipherPreference { get; internal set; }
        public string AvailableIPs { get; internal set; }
        public string PreferredBroker { get; internal set; }

        /// <summary>
        /// Each current counter is paired with a Max counter read from a separate entry, such as
        /// ClientConnection and MaxClientConnection. The class does not relate the two, so a
        /// current value above its maximum is shown exactly as received.
        /// </summary>
        public uint ClientConns { get; internal set; }
        public uint MaxClientConns { get; internal set; }
        public uint ClientSSLConns { get; internal set; }
        public uint MaxClientSSLConns { get; internal set; }
        public uint HTTPRedirs { get; internal set; }
        public uint HTTPSRedirs { get; internal set; }
        public uint MaxHTTPRedirs { get; internal set; }
        public uint MaxHTTPSRedirs { get; internal set; }
        public uint WyseConns { get; internal set; }
        public uint MaxWyseConns { get; internal set; }
        public uint WyseSSLConns { get; internal set; }
        public uint MaxWyseSSLConns { get; internal set; }
        public uint WebClientConns { get; internal set; }
        public uint WebClientSSLConns { get; internal set; }
        public uint MaxWebClientConns { get; internal set; }
        public uint MaxWebClientSSLConns { get; internal set; }
        public uint DeviceMgrTCPConns { get; internal set; }
        public uint DeviceMgrTCPSSLConns { get; internal set; }
        public uint MaxDeviceMgrTCPConns { get; internal set; }
        public uint MaxDeviceMgrTCPSSLConns { get; internal set; }
        public uint ActiveRDPSessions { get; internal set; }
        public uint ActiveRDPSSLSessions { get; internal set; }
        public uint MaxRDPSessions { get; internal set; }
        public uint MaxRDPSSLSessions { get; internal set; }
        public uint RDPUDPTunnels { get; internal set; }
        public uint RDPUDPDTLSTunnels { get; internal set; }
        public uint MaxRDPUDPTunnels { get; internal set; }
        public uint MaxRDPUDPDTLSTunnels { get; internal set; }

        /// <summary>
        /// These overall load figures are read from TotalConn, CachedSock, ActiveThreads and
        /// IdleThreads in the same Serialize pass as the per-protocol counters.
        /// </summary>
        public uint TotalConnections { get; internal set; }
        public uint CachedSockets { get; internal set; }
        public uint ActiveThreads { get; internal set; }
        public uint IdleThreads { get; internal set; }

        #endregion

        /// <summary>
        /// SecurityMode is exchanged with the SecurityMode entry, and SSLVersion with GWSSLVer
        /// further down. Until Serialize assigns them, both hold whatever the constructor or the
        /// type default left.
        /// </summary>
        public GatewaySecurityMode SecurityMode { get; internal set; }
        /// <summary>
        /// Get the TCP endpoints for the Secure Gateway Server.
        /// TCP endpoint format: ip1:port1,ip2:port2,...[ipV61:port1,...] 
        /// IP Version Switch: 
        /// BothVersions - show both IPv4 and IPv6
        /// Version4 - show IPv4 only
        /// Version6 - show IPv6 only
        /// </summary>
        public string GatewayTCPSock
        {
            get {
                StringBuilder tcpSock = new StringBuilder();
                if (m_IPVer == IPVersion.BothVersions || 
                     m_IPVer == IPVersion.Version4) {
                    tcpSock.Append(m_BindingAddress).Append(":").Append(m_Port);
                }
                if (m_IPVer == IPVersion.BothVersions || 
                    m_IPVer == IPVersion.Version6) {
                    // The comma is added only when an IPv4 part was already written, so Version6
                    // alone yields "[::]:80" with no leading separator.
                    if (!String.IsNullOrEmpty(tcpSock.ToString())) tcpSock.Append(",");
                    // The IPv6 address is wrapped in brackets so that its own colons are not
                    // confused with the port separator, following the usual address:port notation.
                    tcpSock.Append("[").Append(m_BindingAddressV6).Append("]:").Append(m_PortV6);
                }
                return tcpSock.ToString();
            }
        }

        /// <summary>
        /// Get the TCP endpoints for the RDP Gateway Server.
        /// TCP endpoint format: ip1:port1,ip2:port2,ipV61:port1,[ipV61:port1] 
        /// </summary>
        public string RDPTCPSock { 
            get {
                StringBuilder tcpSock = new StringBuilder();
                // When m_IsRDP is false, the getter returns an empty string whatever the IP
                // version is. It uses the same binding addresses as the gateway endpoint, with the
                // RDP ports instead.
                if (m_IsRDP) {
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version4) {
                        tcpSock.Append(m_BindingAddress).Append(":").Append(m_RDPPort);
                    }
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version6) {
                        if (!String.IsNullOrEmpty(tcpSock.ToString())) tcpSock.Append(",");
                        tcpSock.Append("[").Append(m_BindingAddressV6).Append("]:").Append(m_RDPPortV6);
                    }
                }
                return tcpSock.ToString();
            }
        }

        public AcceptedSSLVersion SSLVersion { get; internal set; }
        /// <summary>
        /// Get the TCP endpoints(SSL) for the Secure Gateway Server.
        /// TCP endpoint format: ip1:port1,ip2:port2,...[ipV61:port1,...] 
        /// IP Version Switch: 
        /// BothVersions - show both IPv4 and IPv6
        /// Version4 - show IPv4 only
        /// Version6 - show IPv6 only
        /// </summary>
        public string GatewaySSLTCPSock
        {
            get { 
                StringBuilder tcpSock = new StringBuilder();
                // m_IsSSL gates the whole string, so a gateway with SSL off shows nothing here.
                // Otherwise this is the same IPv4/IPv6 assembly, using m_SSLPort and m_SSLPortV6.
                if (m_IsSSL) {
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version4) {
                        tcpSock.Append(m_BindingAddress).Append(":").Append(m_SSLPort);
                    }
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version6) {
                        if (!String.IsNullOrEmpty(tcpSock.ToString())) tcpSock.Append(",");
                        tcpSock.Append("[").Append(m_BindingAddressV6).Append("]:").Append(m_SSLPortV6);
                    }
                }
                return tcpSock.ToString();
            }
        }

        /// <summary>
        /// Get the UDP endpoints(TCS) for the Secure Gateway Server.
        /// UDP endpoint format: ip1:port1,ip2:port2,...[ipV61:port1,...] 
        /// IP Version Switch:
        /// BothVersions - show both IPv4 and IPv6
        /// Version4 - show IPv4 only
        /// Version6 - show IPv6 only
        /// </summary>
        public string DeviceManagerUDPSock
        {
            get {
                StringBuilder udpSock = new StringBuilder();
                // The device manager endpoint is shown only when the GWTCS flag read into
                // m_IsClientMgr is set, and it uses the GWTCSPort and GWTCSPortV6 values.
                if (m_IsClientMgr) {
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version4) {
                        udpSock.Append(m_BindingAddress).Append(":").Append(m_ClientMgrPort);
                    }
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version6) {
                        if (!String.IsNullOrEmpty(udpSock.ToString())) udpSock.Append(",");
                        udpSock.Append("[").Append(m_BindingAddressV6).Append("]:").Append(m_ClientMgrPortV6);
                    }
                }
                return udpSock.ToString();
            }
        }

        /// <summary>
        /// Get the User Portal TCP Sock ,localserver only.
        /// TCP endpoint format: ip1:port1,[ipV61:port1,...] 
        /// IP Version Switch:
        /// BothVersions - show both IPv4 and IPv6
        /// Version4 - show IPv4 only
        /// Version6 - show IPv6 only
        /// </summary>
        public string UserPortalTCPSock
        {
            get {
                StringBuilder tcpSock = new StringBuilder();
                if (m_IsUserPortal) {
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version4) {
                        tcpSock.Append("127.0.0.1:").Append(m_UserPortalPort);
                    }
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version6) {
                        if (!String.IsNullOrEmpty(tcpSock.ToString())) tcpSock.Append(",");
                        tcpSock.Append("[::1]:").Append(m_UserPortalPortV6);
                    }
                }
                return tcpSock.ToString();
            }
        }

        /// <summary>
        /// Get the UDP endpoint for the Broadcast Daemon.
        /// UDP endpoint format: ip1:port1
        /// </summary>
        public string BroadcastUDPSock
        {
            get {
                StringBuilder udpSock = new StringBuilder();
                // The broadcast endpoint ignores m_IPVer and has no IPv6 port, so it is a single
                // IPv4 binding address and port, or empty when broadcasting is off.
                if (m_IsBroadcast) {
                    udpSock.Append(m_BindingAddress).Append(":").Append(m_BroadcastPort);
                }
                return udpSock.ToString();
            }
        }

        /// <summary>
        /// Get the UDP endpoints for the Primary RDP Tunnel.
        /// UDP endpoint format: ip1:port1,ip2:port2,...[ipV61:port1,...] 
        /// IP Version Switch:
        /// BothVersions - show both IPv4 and IPv6
        /// Version4 - show IPv4 only
        /// Version6 - show IPv6 only
        /// </summary>
        public string RDPTunnelUDPSock
        {
            get {
                StringBuilder udpSock = new StringBuilder();
                // The primary and secondary RDP tunnel getters share the single m_IsRUDP flag.
                // Both are therefore shown or hidden together and differ only in the ports they
                // print.
                if (m_IsRUDP) {
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version4) {
                        udpSock.Append(m_BindingAddress).Append(":").Append(m_RUDPPort);
                    }
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version6) {
                        if (!String.IsNullOrEmpty(udpSock.ToString())) udpSock.Append(",");
                        udpSock.Append("[").Append(m_BindingAddressV6).Append("]:").Append(m_RUDPPortV6);
                    }
                }
                return udpSock.ToString();
            }
        }

        /// <summary>
        /// Get the UDP endpoints for the Secondary RDP Tunnel.
        /// UDP endpoint format: ip1:port1,ip2:port2,...[ipV61:port1,..] 
        /// IP Version Switch:
        /// BothVersions - show both IPv4 and IPv6
        /// Version4 - show IPv4 only
        /// Version6 - show IPv6 only
        /// </summary>
        public string RDPTunnelSSLUDPSock
        {
            get {
                StringBuilder udpSock = new StringBuilder();
                // Same gating as RDPTunnelUDPSock, with m_RUDPSSLPort and m_RUDPSSLPortV6, read
                // from RUDPSSLPort and RUDPSSLPortV6.
                if (m_IsRUDP) {
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version4) {
                        udpSock.Append(m_BindingAddress).Append(":").Append(m_RUDPSSLPort);
                    }
                    if (m_IPVer == IPVersion.BothVersions || 
                        m_IPVer == IPVersion.Version6) {
                        if (!String.IsNullOrEmpty(udpSock.ToString())) udpSock.Append(",");
                        udpSock.Append("[").Append(m_BindingAddressV6).Append("]:").Append(m_RUDPSSLPortV6);
                    }
                }
                return udpSock.ToString();
            }
        }
        /// <summary>
        /// ServerMessage is read from the first child under AgentInfo, not from the main node. It
        /// stays at its current value when that element is absent.
        /// </summary>
        public string ServerMessage { get; internal set; }

        /// <summary>
        /// Raw FIPS state read from the AgentInfo child node. It is kept internal, and callers see
        /// only the text produced by FIPSMode.
        /// </summary>
        internal FIPSModeInfo m_FIPSMode { get; set; }
        public string FIPSMode
        {
            get {
                // Each of the three named states maps to its own label. Any other value, including
                // the enum's default, is displayed as "Disabled".
                switch (m_FIPSMode)
                {
                    case FIPSModeInfo.FIPS_140_2:
                        return "FIPS 140-2";
                    case FIPSModeInfo.FIPSEncryptionFailed:
                        return "FIPS encryption failed";
                    case FIPSModeInfo.FIPSNotupported:
                        return "FIPS is not supported";
                    default:
                        return "Disabled";
                }
            }
        }

        #region Serve Status Info Class Properties 
        /// <summary>
        /// Controls which address family every endpoint getter prints, except BroadcastUDPSock. A
        /// value other than BothVersions, Version4 or Version6 matches neither test, so those
        /// getters return empty strings.
        /// </summary>
        internal IPVersion m_IPVer { get; set; }
        
        /// <summary>
        /// m_Address and m_AddressV6 are exchanged with GatewayAddress and GatewayAddressV6, but
        /// the endpoint strings are built from the binding addresses below instead.
        /// </summary>
        internal string m_Address { get; set; }
        internal string m_AddressV6 { get; set; }
        internal UInt32 m_Port { get; set; }
        internal UInt32 m_PortV6 { get; set; }
        /// <summary>
        /// Each m_Is flag enables one endpoint getter, and the port fields after it supply that
        /// getter's IPv4 and IPv6 ports. All of them are filled together in the verified branch of
        /// Serialize.
        /// </summary>
        internal bool m_IsSSL { get; set; }
        internal UInt32 m_SSLPort { get; set; }
        internal UInt32 m_SSLPortV6 { get; set; }
        /// <summary>
        /// Both binding addresses are shared by every endpoint getter except UserPortalTCPSock, so
        /// a change to either one changes every displayed socket at once.
        /// </summary>
        internal string m_BindingAddress { get; set; }
        internal string m_BindingAddressV6 { get; set; }
        internal bool m_IsClientMgr { get; set; }
        internal UInt32 m_ClientMgrPort { get; set; }
        internal UInt32 m_ClientMgrPortV6 { get; set; }
        internal bool m_IsUserPortal { get; set; }
        internal UInt32 m_UserPortalPort { get; set; }
        internal UInt32 m_UserPortalPortV6 { get; set; }
        internal bool m_IsBroadcast { get; set; }
        internal UInt32 m_BroadcastPort { get; set; }
        internal bool m_IsRUDP { get; set; }
        internal UInt32 m_RUDPPort { get; set; }
        internal UInt32 m_RUDPPortV6 { get; set; }
        internal UInt32 m_RUDPSSLPort { get; set; }
        internal UInt32 m_RUDPSSLPortV6 { get; set; }
        internal bool m_IsRDP { get; set; }
        internal UInt32 m_RDPPort { get; set; }
        internal UInt32 m_RDPPortV6 { get; set; }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>        
        public GatewaySysInfo()
        {
            // These defaults survive Serialize unless a verified gateway reply overwrites them.
            // CipherStr starts as the high-strength cipher list for TLSv1, so it agrees with the
            // initial SSLVersion and CipherStrength.
            SSLVersion = AcceptedSSLVersion.TLSv1;
            CipherStrength = CipherStrength.High;
            CipherStr = ProcessHelpers.GetHighCipherStr(SSLVersion);
        }

        /// <summary>
        /// retrieve the UDP port used to get the agent(service/daemon) status info
        /// override the base class method
        /// </summary>
        /// <returns></returns>
        internal override UInt32 GetAgentPort()
        {
            // The agent is queried on the plain gateway port, m_Port. A value of zero here means
            // no GatewayPort entry has been loaded yet.
            return m_Port;
        }

        /// <summary>
        /// create the object status type, override the base class method
        /// </summary>
        /// <returns></returns>
        internal override UInt32 GetStatusObjType()
        {
            // The gateway server type is returned as a UInt32 so that the base class can tag the
            // status request with it.
            return (UInt32)RASServerType.Gateway;
        }

        /// <summary>
        /// Overwrite the base class method
        /// </summary>
        /// <returns></returns>
        internal override string GetObjectTableDesc()
        {
            // Heading text used when the base class renders this object's properties as a table.
            return "RAS Secure Gateway Status System Information";
        }

        internal override void SerializeAgentInfo(bool bLoad, ref XmlNode AgentInfoNode)
        {
            // The parent is copied into a local because a property such as ParentNode cannot be
            // passed by ref. The base therefore works on the enclosing node, not on AgentInfoNode
            // itself.
            var infoPNode = AgentInfoNode.ParentNode;
            base.SerializeAgentInfo(bLoad, ref infoPNode);

            // The XmlNodeList indexer returns null for an index past the end, so an AgentInfo node
            // with no children skips these two entries instead of throwing.
            var infoNode = AgentInfoNode.ChildNodes[0];
            if (infoNode != null)
            {
                // AgentVer comes from the ServerVersion entry, and LogLevel from LogLevel. Both
                // are read or written on the first child, after the base has handled the parent.
                AgentVer = Property<string>(AgentVer, bLoad, ref infoNode, "ServerVersion");
                LogLevel = Property(LogLevel, bLoad, ref infoNode, "LogLevel");
            }
        }

        /// <summary>
        /// Deserialize object from XML Node. override the base class method
        /// </summary>
        /// <param name="bLoad">true, load from xml; false,save</param>
        /// <param name="parentNode">Xml node for data saving or loading</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The base runs first, and only afterwards are ServerType and m_Verified tested. Any
            // values the base sets from this node are therefore in place before the gateway fields
            // are read or written.
            base.Serialize(bLoad, ref parentNode);

            // don't load if not expected return type
            if (ServerType != RASServerType.Gateway)
                return;

            // Every gateway-specific entry below is exchanged only for a verified reply. Otherwise
            // all of these members keep their current values, including the constructor's cipher
            // defaults.
            if (m_Verified)
            {
                // Each Property call is given the member's current value and its result is
                // assigned back. The same list of calls therefore serves both the load direction
                // and the save direction chosen by bLoad.
                Mode = Property<GatewayMode>(Mode, bLoad, ref parentNode, "ForwardingMode");
                AvailableIPs = Property<string>(AvailableIPs, bLoad, ref parentNode, "LocalIPList");

                ClientConns = Property<UInt32>(ClientConns, bLoad, ref parentNode, "ClientConnection");
                MaxClientConns = Property<UInt32>(MaxClientConns, bLoad, ref parentNode, "MaxClientConnection");
                ClientSSLConns = Property<UInt32>(ClientSSLConns, bLoad, ref parentNode, "ClientConnectionSSL");
                MaxClientSSLConns = Property<UInt32>(MaxClientSSLConns, bLoad, ref parentNode, "MaxClientConnectionSSL");
                HTTPRedirs = Property<UInt32>(HTTPRedirs, bLoad, ref parentNode, "HTTPRedirConnections");
                HTTPSRedirs = Property<UInt32>(HTTPSRedirs, bLoad, ref parentNode, "HTTPRedirConnectionsSSL");
                MaxHTTPRedirs = Property<UInt32>(MaxHTTPRedirs, bLoad, ref parentNode, "MaxHTTPRedirConnections");
                MaxHTTPSRedirs = Property<UInt32>(MaxHTTPSRedirs, bLoad, ref parentNode, "MaxHTTPRedirConnectionsSSL");
                WyseConns = Property<UInt32>(WyseConns, bLoad, ref parentNode, "WyseConnections");
                MaxWyseConns = Property<UInt32>(MaxWyseConns, bLoad, ref parentNode, "MaxWyseConnections");
                WyseSSLConns = Property<UInt32>(WyseSSLConns, bLoad, ref parentNode, "WyseConnectionsSSL");
                MaxWyseSSLConns = Property<UInt32>(MaxWyseSSLConns, bLoad, ref parentNode, "MaxWyseConnectionsSSL");
                WebClientConns = Property<UInt32>(WebClientConns, bLoad, ref parentNode, "HTML5Connections");
                WebClientSSLConns = Property<UInt32>(WebClientSSLConns, bLoad, ref parentNode, "HTML5ConnectionsSSL");
                MaxWebClientConns = Property<UInt32>(MaxWebClientConns, bLoad, ref parentNode, "MaxHTML5Connections");
                MaxWebClientSSLConns = Property<UInt32>(MaxWebClientSSLConns, bLoad, ref parentNode, "MaxHTML5ConnectionsSSL");
                DeviceMgrTCPConns = Property<UInt32>(DeviceMgrTCPConns, bLoad, ref parentNode, "ClientManager");
                DeviceMgrTCPSSLConns = Property<UInt32>(DeviceMgrTCPSSLConns, bLoad, ref parentNode, "ClientManagerSSL");
                MaxDeviceMgrTCPConns = Property<UInt32>(MaxDeviceMgrTCPConns, bLoad, ref parentNode, "MaxClientManager");
                MaxDeviceMgrTCPSSLConns = Property<UInt32>(MaxDeviceMgrTCPSSLConns, bLoad, ref parentNode, "MaxClientManagerSSL");
                ActiveRDPSessions = Property<UInt32>(ActiveRDPSessions, bLoad, ref parentNode, "RDPSess");
                ActiveRDPSSLSessions = Property<UInt32>(ActiveRDPSSLSessions, bLoad, ref parentNode, "RDPSSLSess");
                MaxRDPSessions = Property<UInt32>(MaxRDPSessions, bLoad, ref parentNode, "MaxRDP");
                MaxRDPSSLSessions = Property<UInt32>(MaxRDPSSLSessions, bLoad, ref parentNode, "MaxRDPSSL");
                RDPUDPTunnels = Property<UInt32>(RDPUDPTunnels, bLoad, ref parentNode, "RDPUDPTunnels");
                RDPUDPDTLSTunnels = Property<UInt32>(RDPUDPDTLSTunnels, bLoad, ref parentNode, "RDPUDPTunnelsDTLS");
                MaxRDPUDPTunnels = Property<UInt32>(MaxRDPUDPTunnels, bLoad, ref parentNode, "RDPMaxUDPTunnels");
                MaxRDPUDPDTLSTunnels = Property<UInt32>(MaxRDPUDPDTLSTunnels, bLoad, ref parentNode, "RDPMaxUDPTunnelsDTLS");

                TotalConnections = Property<UInt32>(TotalConnections, bLoad, ref parentNode, "TotalConn");
                CachedSockets = Property<UInt32>(CachedSockets, bLoad, ref parentNode, "CachedSock");
                ActiveThreads = Property<UInt32>(ActiveThreads, bLoad, ref parentNode, "ActiveThreads");
                IdleThreads = Property<UInt32>(IdleThreads, bLoad, ref parentNode, "IdleThreads");

                PreferredBroker = Property<string>(PreferredBroker, bLoad, ref parentNode, "ConnPA");

                SecurityMode = Property<GatewaySecurityMode>(SecurityMode, bLoad, ref parentNode, "SecurityMode");

                // The IP version is stored here but used only later, when an endpoint getter runs,
                // so its position in this list has no effect on the strings produced.
                m_IPVer = Property<IPVersion>(m_IPVer, bLoad, ref parentNode, "IPVersion");

                SSLVersion = Property<AcceptedSSLVersion>(SSLVersion, bLoad, ref parentNode, "GWSSLVer");
                CipherStrength = Property(CipherStrength, bLoad, ref parentNode, "GWSSLCipherStrength");
                CipherStr = Property<string>(CipherStr, bLoad, ref parentNode, "GWSSLCipherString");
                CipherPreference = Property<bool>(CipherPreference, bLoad, ref parentNode, "GWPreferServerCipher");

                // The service flags decide which endpoint getters return text. A flag that is
                // missing or false leaves the matching socket string empty, even when its port was
                // loaded.
                m_IsSSL = Property<bool>(m_IsSSL, bLoad, ref parentNode, "GatewaySSL");
                m_IsClientMgr = Property<bool>(m_IsClientMgr, bLoad, ref parentNode, "GWTCS");
                m_IsUserPortal = Property<bool>(m_IsUserPortal, bLoad, ref parentNode, "GWHTML5");
                m_IsBroadcast = Property<bool>(m_IsBroadcast, bLoad, ref parentNode, "GatewayBroadcast");
                m_IsRUDP = Property<bool>(m_IsRUDP, bLoad, ref parentNode, "RUDP");
                m_IsRDP = Property<bool>(m_IsRDP, bLoad, ref parentNode, "GatewayRDP");

                m_Address = Property<string>(m_Address, bLoad, ref parentNode, "GatewayAddress");
                m_BindingAddress = Property<string>(m_BindingAddress, bLoad, ref parentNode, "GatewayBindAddress");
                m_Port = Property<UInt32>(m_Port, bLoad, ref parentNode, "GatewayPort");
                m_SSLPort = Property<UInt32>(m_SSLPort, bLoad, ref parentNode, "GatewaySSLPort");
                m_ClientMgrPort = Property<UInt32>(m_ClientMgrPort, bLoad, ref parentNode, "GWTCSPort");
                m_UserPortalPort = Property<UInt32>(m_UserPortalPort, bLoad, ref parentNode, "GWHTML5Port");
                m_BroadcastPort = Property<UInt32>(m_BroadcastPort, bLoad, ref parentNode, "GatewayBroadcastPort");
                m_RDPPort = Property<UInt32>(m_RDPPort, bLoad, ref parentNode, "GatewayRDPPort");
                m_RUDPPort = Property<UInt32>(m_RUDPPort, bLoad, ref parentNode, "RUDPPort");
                m_RUDPSSLPort = Property<UInt32>(m_RUDPSSLPort, bLoad, ref parentNode, "RUDPSSLPort");

                m_AddressV6 = Property<string>(m_AddressV6, bLoad, ref parentNode, "GatewayAddressV6");
                m_BindingAddressV6 = Property<string>(m_BindingAddressV6, bLoad, ref parentNode, "GatewayBindAddressV6");
                m_PortV6 = Property<UInt32>(m_PortV6, bLoad, ref parentNode, "GatewayPortV6");
                m_SSLPortV6 = Property<UInt32>(m_SSLPortV6, bLoad, ref parentNode, "GatewaySSLPortV6");
                m_ClientMgrPortV6 = Property<UInt32>(m_ClientMgrPortV6, bLoad, ref parentNode, "GWTCSPortV6");
                m_UserPortalPortV6 = Property<UInt32>(m_UserPortalPortV6, bLoad, ref parentNode, "GWHTML5PortV6");
                m_RDPPortV6 = Property<UInt32>(m_RDPPortV6, bLoad, ref parentNode, "GatewayRDPPortV6");
                m_RUDPPortV6 = Property<UInt32>(m_RUDPPortV6, bLoad, ref parentNode, "RUDPPortV6");
                m_RUDPSSLPortV6 = Property<UInt32>(m_RUDPSSLPortV6, bLoad, ref parentNode, "RUDPSSLPortV6");

                // The OSInfoEX entry is passed through Property as a byte array and held only in
                // this local.
                byte[] os = null;
                os = Property<byte[]>(os, bLoad, ref parentNode, "OSInfoEX");

                // FIPSMode and ServerMessage sit under the first child of an AgentInfo element,
                // the same layout that SerializeAgentInfo handles. If either node is missing, both
                // members are left unchanged.
                var infoNode = parentNode.SelectSingleNode("AgentInfo");
                if (infoNode != null)
                {
                    var pNode = infoNode.ChildNodes[0];
                    if (pNode != null)
                    {
                        m_FIPSMode = Property(m_FIPSMode, bLoad, ref pNode, "FIPSMode");
                        ServerMessage = Property(ServerMessage, bLoad, ref pNode, "ServerMessage");
                    }
                }
            }
        }

    }

    #region Gateway Defaut Site Setting
    /// <summary>
    /// The GatewayDefaultSiteSettings class defines extra properties
    /// of the GatewayDefaultSiteSettings object for display,
    /// and provides method to show the info in table view
    /// </summary>
    public class GatewayDefaultSiteSettings : GatewayDefaultSettings
    {
        /// <summary>
        /// SiteId exposes the inherited m_SiteId for table view. Its setter is internal, so only
        /// this assembly can assign a site.
        /// </summary>
        [FormatTableView(0, 6)]
        public UInt32 SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }

        /// <summary>
        /// Gives the default-site settings their own table heading in place of the base class's
        /// heading.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "Secure Gateway Default Settings";
        }
    }
    #endregion
}
