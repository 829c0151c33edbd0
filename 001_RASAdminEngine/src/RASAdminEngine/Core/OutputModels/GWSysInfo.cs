/*
 * Holds one gateway's status snapshot: connection counters and their maximums, TLS settings, and
 * the listening configuration from which readable socket lists are built. Serialize maps these
 * values to or from named XML elements after the base class has handled its own part, and only for
 * a verified object whose ServerType is Gateway. The FIPS mode and server message come from the
 * first child of an AgentInfo element, and a non-empty message can demote AgentState. The internal
 * m_ flags, ports and addresses are not public; the socket getters combine them per IP version
 * into comma-separated address:port lists. CompareToValues and GetHashCode use those derived
 * strings together with the counters and enums, rather than the raw port and flag fields.
 */
using System;
using System.Text;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Status object for one gateway; the typed IComparable method defers to the base ordering,
    /// while the field-by-field comparison is supplied by the CompareToValues override further
    /// down.
    /// </summary>
    public class GWSysInfo : ServerStatusInfo, IComparable<GWSysInfo>
    {
        //Gateway Mode
        public GatewayMode GWMode { get; internal set; }

        /// <summary>
        /// Set to High by the constructor and replaced from the GWSSLCipherStrength element only
        /// when a verified gateway record is serialized.
        /// </summary>
        public CipherStrength CipherStrength { get; internal set; }

        //Gateway's Cipher String
        public string CipherStr { get; internal set; }

        //Gateway's Local IP Addresses
        public string AvailableIPs { get; internal set; }

        //Connected Gateway's Preferred IP Address
        public string PreferredPA { get; internal set; }

        //Number of Client Connections
        public uint ClientConns { get; internal set; }

        //Maximum Client Connections
        public uint MaxClientConns { get; internal set; }

        //Number of SSL Client Connections
        public uint ClientSSLConns { get; internal set; }

        //Maximum SSL Client Connections
        public uint MaxClientSSLConns { get; internal set; }

        //Number of HTTP Redir Connections
        public uint HTTPRedirs { get; internal set; }

        //Number of HTTPS Redir Connections
        public uint HTTPSRedirs { get; internal set; }

        //Maximum HTTP Redir Connections
        public uint MaxHTTPRedirs { get; internal set; }

        //Maximum HTTPS Redir Connections
        public uint MaxHTTPSRedirs { get; internal set; }

        //Wyse Connections
        public uint WyseConns { get; internal set; }

        //Maximum Wyse Connections
        public uint MaxWyseConns { get; internal set; }

        //Number of SSl Wyse Connections
        public uint WyseSSLConns { get; internal set; }

        //Maximum SSl Wyse Connections
        public uint MaxWyseSSLConns { get; internal set; }

        //HTML5 Connections
        public uint HTML5Conns { get; internal set; }

        //Number of SSL HTML5 Connections
        public uint HTML5SSLConns { get; internal set; }

        //Maximum HTML5 Connections
        public uint MaxHTML5Conns { get; internal set; }

        //Maximum SSL HTML5 Connections
        public uint MaxHTML5SSLConns { get; internal set; }

        //Number of Client TCP Manager Connections 
        public uint ClientMgrTCPConns { get; internal set; }

        //Number of Client SSL TCP Manager Connections
        public uint ClientMgrTCPSSLConns { get; internal set; }

        // Maximum Number of Client Manager TCP Connections
        public uint MaxClientMgrTCPConns { get; internal set; }

        // Maximum Number of Client Manager SSL TCP Connections
        public uint MaxClientMgrTCPSSLConns { get; internal set; }

        //Number of RDP Sessions
        public uint ActiveRDPSessions { get; internal set; }

        //Number of SSl RDP Sessions
        public uint ActiveRDPSSLSessions { get; internal set; }

        //Maximum of RDP Sessions
        public uint MaxRDPSessions { get; internal set; }

        //Maximum SSl RDP Sessions
        public uint MaxRDPSSLSessions { get; internal set; }

        //Number of UDP Tunnels
        public uint RDPUDPTunnels { get; internal set; }

        //Number of SSl UDP Tunnels
        public uint RDPUDPDTLSTunnels { get; internal set; }

        //Maximum UDP Tunnels
        public uint MaxRDPUDPTunnels { get; internal set; }

        //Maximum SSL UDP Tunnels
        public uint MaxRDPUDPDTLSTunnels { get; internal set; }

        //Total Connections
        public uint TotalConnections { get; internal set; }

        //Cached Sockets
        public uint CachedSockets { get; internal set; }

        //Active Thread
        public uint ActiveThreads { get; internal set; }

        //Idle Threads
        public uint IdleThreads { get; internal set; }

        /// <summary>
        /// Serialized under the SecurityMode element and compared right after SSLVersion in
        /// CompareToValues.
        /// </summary>
        public GWSecurityMode SecurityMode { get; internal set; }

        public string GatewayTCPSock
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // The IPv4 part uses the binding address, not m_GWAddress.
                if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version4)
                {
                    sb.Append(m_GWBindingAddress).Append(":").Append(m_GWPort);
                }

                if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version6)
                {
                    // The comma is written only when the IPv4 part already produced text, so a
                    // Version6-only result never starts with a separator.
                    if (!String.IsNullOrEmpty(sb.ToString()))
                        sb.Append(",");
                    // Brackets keep the colons inside an IPv6 address apart from the colon that
                    // introduces the port.
                    sb.Append("[").Append(m_GWBindingAddressV6).Append("]:").Append(m_GWPortV6);
                }

                return sb.ToString();

            }
        }

        /// <summary>
        /// Same IPv4/IPv6 pattern as GatewayTCPSock, using the RDP port pair.
        /// </summary>
        public string RDPTCPSock
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // When m_IsGWRDP is false the result is an empty string whatever m_IPVer and the
                // ports hold.
                if (m_IsGWRDP)
                {
                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version4)
                    {
                        sb.Append(m_GWBindingAddress).Append(":")
                            .Append(m_GWRDPPort);
                    }

                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version6)
                    {
                        if (!String.IsNullOrEmpty(sb.ToString()))
                            sb.Append(",");
                        sb.Append("[").Append(m_GWBindingAddressV6).Append("]:")
                            .Append(m_GWRDPPortV6);
                    }
                }

                return sb.ToString();
            }
        }

        public AcceptedSSLVersions SSLVersion { get; internal set; }

        /// <summary>
        /// Same pattern for the SSL port pair, built on the same binding addresses as the plain
        /// gateway port.
        /// </summary>
        public string GatewaySSLTCPSock
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // With m_IsGWSSL false the SSL list is empty, even if the SSL ports still hold
                // values from the last load.
                if (m_IsGWSSL)
                {
                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version4)
                    {
                        sb.Append(m_GWBindingAddress).Append(":")
                            .Append(m_GWSSLPort);
                    }

                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version6)
                    {
                        if (!String.IsNullOrEmpty(sb.ToString()))
                            sb.Append(",");

                        sb.Append("[").Append(m_GWBindingAddressV6).Append("]:")
                            .Append(m_GWSSLPortV6);
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Same pattern for the client manager port pair, which is serialized under the GWTCSPort
        /// and GWTCSPortV6 elements.
        /// </summary>
        public string ClientManagerUDPSock
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Gated by m_IsGWClientMgr, read from the GWTCS element.
                if (m_IsGWClientMgr)
                {
                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version4)
                    {
                        sb.Append(m_GWBindingAddress).Append(":")
                            .Append(m_GWClientMgrPort);
                    }

                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version6)
                    {
                        if (!String.IsNullOrEmpty(sb.ToString()))
                            sb.Append(",");
                        sb.Append("[").Append(m_GWBindingAddressV6).Append("]:")
                        .Append(m_GWClientMgrPortV6);
                    }
                }

                return sb.ToString();
            }
        }

        public string HTML5TCPSock
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                if (m_IsGWHTML5)
                {
                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version4)
                    {
                        // The IPv4 loopback address is written literally, so m_GWBindingAddress
                        // has no effect on this string.
                        sb.Append("127.0.0.1:")
                        .Append(m_GWHTML5Port);
                    }

                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version6)
                    {
                        if (!String.IsNullOrEmpty(sb.ToString()))
                            sb.Append(",");
                        // The IPv6 loopback already carries its brackets in the literal, matching
                        // the format the other getters build.
                        sb.Append("[::1]:")
                        .Append(m_GWHTML5PortV6);
                    }

                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Produces at most one IPv4 entry: m_IPVer is not consulted and the class holds no IPv6
        /// broadcast port, so the result is either binding-address:port or an empty string.
        /// </summary>
        public string BroadcastUDPSock
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Enabled by m_IsGWBroadcast, read from the GatewayBroadcast element.
                if (m_IsGWBroadcast)
                {
                    sb.Append(m_GWBindingAddress).Append(":")
                        .Append(m_GWBroadcastPort);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Same two-family pattern for the RUDP port pair, gated by m_IsGWRUDP.
        /// </summary>
        public string RDPTunnelUDPSock
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                if (m_IsGWRUDP)
                {
                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version4)
                    {
                        sb.Append(m_GWBindingAddress).Append(":")
                        .Append(m_GWRUDPPort);
                    }

                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version6)
                    {
                        if (!String.IsNullOrEmpty(sb.ToString()))
                            sb.Append(",");
                        sb.Append("[").Append(m_GWBindingAddressV6).Append("]:")
                            .Append(m_GWRUDPPortV6);
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Uses the RUDP SSL port pair but is gated by the same m_IsGWRUDP flag as
        /// RDPTunnelUDPSock, so these two strings are either both built or both empty.
        /// </summary>
        public string RDPTunnelSSLUDPSock
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                if (m_IsGWRUDP)
                {
                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version4)
                    {
                        sb.Append(m_GWBindingAddress).Append(":")
                            .Append(m_GWRUDPSSLPort);
                    }

                    if (m_IPVer == IPVersion.BothVersions || m_IPVer == IPVersion.Version6)
                    {
                        if (!String.IsNullOrEmpty(sb.ToString()))
                            sb.Append(",");
                        sb.Append("[").Append(m_GWBindingAddressV6).Append("]:")
                            .Append(m_GWRUDPSSLPortV6);
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Filled from the AgentInfo content node during Serialize; a non-empty value there moves
        /// AgentState to NotVerified unless it is PortMismatch.
        /// </summary>
        public string ServerMessage { get; internal set; }

        /// <summary>
        /// Raw value behind the FIPSMode text; being internal, code outside this assembly sees only
        /// the text form.
        /// </summary>
        internal FIPSModeInfo m_FIPSMode { get; set; }

        /// <summary>
        /// Turns m_FIPSMode into display text. Comparison and hashing use this text, so two raw
        /// values that both fall to the last branch count as equal.
        /// </summary>
        public string FIPSMode
        {
            get
            {
                switch(m_FIPSMode)
                {
                    case FIPSModeInfo.FIPS_140_2:
                        return "FIPS 140-2";
                    case FIPSModeInfo.FIPSEncryptionFailed:
                        return "FIPS encryption failed";
                    case FIPSModeInfo.FIPSNotupported:
                        return "FIPS is not supported";
                    default:
                        // Any value not matched by the cases above reads as Disabled.
                        return "Disabled";
                }
            }
        }

        /// <summary>
        /// Chooses which address families the socket getters include: Version4, Version6 or
        /// BothVersions. Any other value leaves every family-dependent socket string empty, while
        /// BroadcastUDPSock is unaffected.
        /// </summary>
        internal IPVersion m_IPVer { get; set; }

        /// <summary>
        /// Serialized as GatewayAddress and GatewayAddressV6, but none of the socket getters read
        /// these two; they use the binding addresses.
        /// </summary>
        internal string m_GWAddress { get; set; }
 
        internal string m_GWAddressV6 { get; set; }

        internal uint m_GWPort { get; set; }

        internal uint m_GWPortV6 { get; set; }

        /// <summary>
        /// Each m_Is flag switches one socket getter on or off, except m_IsGWRUDP, which switches
        /// both RUDP getters; a false flag yields an empty string regardless of the matching ports.
        /// </summary>
        internal bool m_IsGWSSL { get; set; }

        internal uint m_GWSSLPort { get; set; }

        internal uint m_GWSSLPortV6 { get; set; }

        /// <summary>
        /// Shared by every socket getter except HTML5TCPSock, which uses loopback addresses; the
        /// IPv6 counterpart below is used only when m_IPVer includes Version6.
        /// </summary>
        internal string m_GWBindingAddress { get; set; }

        internal string m_GWBindingAddressV6 { get; set; }

        internal bool m_IsGWClientMgr { get; set; }

        internal uint m_GWClientMgrPort { get; set; }

        internal uint m_GWClientMgrPortV6 { get; set; }

        internal bool m_IsGWHTML5 { get; set; }

        internal uint m_GWHTML5Port { get; set; }

        internal uint m_GWHTML5PortV6 { get; set; }

        internal bool m_IsGWBroadcast { get; set; }

        internal uint m_GWBroadcastPort { get; set; }

        /// <summary>
        /// Gates RDPTunnelUDPSock and RDPTunnelSSLUDPSock together.
        /// </summary>
        internal bool m_IsGWRUDP { get; set; }

        internal uint m_GWRUDPPort { get; set; }

        internal uint m_GWRUDPPortV6 { get; set; }

        internal uint m_GWRUDPSSLPort { get; set; }

        internal uint m_GWRUDPSSLPortV6 { get; set; }

        /// <summary>
        /// Gates RDPTCPSock; the two RDP port fields below are used only when it is set.
        /// </summary>
        internal bool m_IsGWRDP { get; set; }

        internal uint m_GWRDPPort { get; set; }

        internal uint m_GWRDPPortV6 { get; set; }

        /// <summary>
        /// Defaults describe a TLSv1, high-strength cipher setup; Serialize replaces them only for
        /// a verified gateway, so any other object keeps these values.
        /// </summary>
        public GWSysInfo() : base()
        {
            SSLVersion = AcceptedSSLVersions.TLSv1;
            CipherStrength = CipherStrength.High;
            // The cipher string is derived from SSLVersion, so it has to be computed after
            // SSLVersion is assigned above; changing the default version without moving this line
            // would leave a mismatched string.
            CipherStr = RASAdminEngine.Core.Process.ProcessHelpers.GetHighCipherStr(SSLVersion);
        }


        /// <summary>
        /// This identifier and GetStatusObjType both return the same constant, fixed for the type
        /// and independent of any instance state.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 3;
        }

        internal override uint GetStatusObjType()
        {
            return 3;
        }

        internal override string GetObjectTableDesc()
        {
            return "GW Status System Information";
        }
        

        /// <summary>
        /// bLoad is passed unchanged to the base call and to every RASSerialize.Property call, so
        /// the same list of element names serves whichever direction bLoad selects. Each call
        /// receives the current value and the result is stored back into the same member.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The base part runs first; the ServerType and m_Verified checks below therefore see
            // whatever the base call left in place.
            base.Serialize(bLoad, ref parentNode);

            // Non-gateway objects stop after the base part, so none of the gateway elements below
            // are touched.
            if (ServerType != RASServerType.Gateway)
                return;

            // For an unverified gateway nothing below is read or written, including the AgentInfo
            // handling and its effect on AgentState.
            if (m_Verified)
            {
                // Element names differ from property names, for example ForwardingMode for GWMode,
                // LocalIPList for AvailableIPs and ConnPA for PreferredPA; renaming an element
                // string changes the XML format, while renaming a property does not.
                GWMode = RASSerialize.Property(GWMode, bLoad, ref parentNode, "ForwardingMode", false);

                AvailableIPs = RASSerialize.Property(AvailableIPs, bLoad, ref parentNode, "LocalIPList", false);
                ClientConns = RASSerialize.Property(ClientConns, bLoad, ref parentNode, "ClientConnection", false);
                MaxClientConns = RASSerialize.Property(MaxClientConns, bLoad, ref parentNode, "MaxClientConnection", false);
                ClientSSLConns = RASSerialize.Property(ClientSSLConns, bLoad, ref parentNode, "ClientConnectionSSL", false);

                MaxClientSSLConns = RASSerialize.Property(MaxClientSSLConns, bLoad, ref parentNode, "MaxClientConnectionSSL", false);
                HTTPRedirs = RASSerialize.Property(HTTPRedirs, bLoad, ref parentNode, "HTTPRedirConnections", false);
                HTTPSRedirs = RASSerialize.Property(HTTPSRedirs, bLoad, ref parentNode, "HTTPRedirConnectionsSSL", false);
                MaxHTTPRedirs = RASSerialize.Property(MaxHTTPRedirs, bLoad, ref parentNode, "MaxHTTPRedirConnections", false);

                MaxHTTPSRedirs = RASSerialize.Property(MaxHTTPSRedirs, bLoad, ref parentNode, "MaxHTTPRedirConnectionsSSL", false);
                WyseConns = RASSerialize.Property(WyseConns, bLoad, ref parentNode, "WyseConnections", false);
                MaxWyseConns = RASSerialize.Property(MaxWyseConns, bLoad, ref parentNode, "MaxWyseConnections", false);
                WyseSSLConns = RASSerialize.Property(WyseSSLConns, bLoad, ref parentNode, "WyseConnectionsSSL", false);

                MaxWyseSSLConns = RASSerialize.Property(MaxWyseSSLConns, bLoad, ref parentNode, "MaxWyseConnectionsSSL", false);

                HTML5Conns = RASSerialize.Property(HTML5Conns, bLoad, ref parentNode, "HTML5Connections", false);
                HTML5SSLConns = RASSerialize.Property(HTML5SSLConns, bLoad, ref parentNode, "HTML5ConnectionsSSL", false);
                MaxHTML5Conns = RASSerialize.Property(MaxHTML5Conns, bLoad, ref parentNode, "MaxHTML5Connections", false);
                MaxHTML5SSLConns = RASSerialize.Property(MaxHTML5SSLConns, bLoad, ref parentNode, "MaxHTML5ConnectionsSSL", false);

                ClientMgrTCPConns = RASSerialize.Property(ClientMgrTCPConns, bLoad, ref parentNode, "ClientManager", false);
                ClientMgrTCPSSLConns = RASSerialize.Property(ClientMgrTCPSSLConns, bLoad, ref parentNode, "ClientManagerSSL", false);
                MaxClientMgrTCPConns = RASSerialize.Property(MaxClientMgrTCPConns, bLoad, ref parentNode, "MaxClientManager", false);
                MaxClientMgrTCPSSLConns = RASSerialize.Property(MaxClientMgrTCPSSLConns, bLoad, ref parentNode, "MaxClientManagerSSL", false);

                ActiveRDPSessions = RASSerialize.Property(ActiveRDPSessions, bLoad, ref parentNode, "RDPSess", false);
                ActiveRDPSSLSessions = RASSerialize.Property(ActiveRDPSSLSessions, bLoad, ref parentNode, "RDPSSLSess", false);
                MaxRDPSessions = RASSerialize.Property(MaxRDPSessions, bLoad, ref parentNode, "MaxRDP", false);
                MaxRDPSSLSessions = RASSerialize.Property(MaxRDPSSLSessions, bLoad, ref parentNode, "MaxRDPSSL", false);

                RDPUDPTunnels = RASSerialize.Property(RDPUDPTunnels, bLoad, ref parentNode, "RDPUDPTunnels", false);
                RDPUDPDTLSTunnels = RASSerialize.Property(RDPUDPDTLSTunnels, bLoad, ref parentNode, "RDPUDPTunnelsDTLS", false);
                MaxRDPUDPTunnels = RASSerialize.Property(MaxRDPUDPTunnels, bLoad, ref parentNode, "RDPMaxUDPTunnels", false);
                MaxRDPUDPDTLSTunnels = RASSerialize.Property(MaxRDPUDPDTLSTunnels, bLoad, ref parentNode, "RDPMaxUDPTunnelsDTLS", false);

                TotalConnections = RASSerialize.Property(TotalConnections, bLoad, ref parentNode, "TotalConn", false);
                CachedSockets = RASSerialize.Property(CachedSockets, bLoad, ref parentNode, "CachedSock", false);
                ActiveThreads = RASSerialize.Property(ActiveThreads, bLoad, ref parentNode, "ActiveThreads", false);
                IdleThreads = RASSerialize.Property(IdleThreads, bLoad, ref parentNode, "IdleThreads", false);
                PreferredPA = RASSerialize.Property(PreferredPA, bLoad, ref parentNode, "ConnPA", false);

                SecurityMode = RASSerialize.Property(SecurityMode, bLoad, ref parentNode, "SecurityMode", false);

                // From here on the values mostly feed the socket getters and the TLS display;
                // after this block runs, GatewayTCPSock and the other getters reflect the new
                // version, flags, addresses and ports.
                m_IPVer = RASSerialize.Property(m_IPVer, bLoad, ref parentNode, "IPVersion", false);
                SSLVersion = RASSerialize.Property(SSLVersion, bLoad, ref parentNode, "GWSSLVer", false);
                CipherStrength = RASSerialize.Property(CipherStrength, bLoad, ref parentNode, "GWSSLCipherStrength", false);
                // The cipher string is taken as serialized rather than recomputed from SSLVersion,
                // so after this step it need not match what the constructor would derive.
                CipherStr = RASSerialize.Property(CipherStr, bLoad, ref parentNode, "GWSSLCipherString", false);

                // The enable flags come before the ports, but the getters read all of them only
                // when accessed, so this order inside the block does not change any socket string.
                m_IsGWSSL = RASSerialize.Property(m_IsGWSSL, bLoad, ref parentNode, "GatewaySSL", false);
                m_IsGWClientMgr = RASSerialize.Property(m_IsGWClientMgr, bLoad, ref parentNode, "GWTCS", false);
                m_IsGWHTML5 = RASSerialize.Property(m_IsGWHTML5, bLoad, ref parentNode, "GWHTML5", false);
                m_IsGWBroadcast = RASSerialize.Property(m_IsGWBroadcast, bLoad, ref parentNode, "GatewayBroadcast", false);
                m_IsGWRUDP = RASSerialize.Property(m_IsGWRUDP, bLoad, ref parentNode, "RUDP", false);
                m_IsGWRDP = RASSerialize.Property(m_IsGWRDP, bLoad, ref parentNode, "GatewayRDP", false);
                // IPv4 addresses and ports are handled first, then their V6 counterparts; the V6
                // elements are processed even when m_IPVer leaves IPv6 out of the socket strings.
                m_GWAddress = RASSerialize.Property(m_GWAddress, bLoad, ref parentNode, "GatewayAddress", false);
                m_GWBindingAddress = RASSerialize.Property(m_GWBindingAddress, bLoad, ref parentNode, "GatewayBindAddress", false);
                m_GWPort = RASSerialize.Property(m_GWPort, bLoad, ref parentNode, "GatewayPort", false);
                m_GWSSLPort = RASSerialize.Property(m_GWSSLPort, bLoad, ref parentNode, "GatewaySSLPort", false);
                m_GWClientMgrPort = RASSerialize.Property(m_GWClientMgrPort, bLoad, ref parentNode, "GWTCSPort", false);
                m_GWHTML5Port = RASSerialize.Property(m_GWHTML5Port, bLoad, ref parentNode, "GWHTML5Port", false);
                m_GWBroadcastPort = RASSerialize.Property(m_GWBroadcastPort, bLoad, ref parentNode, "GatewayBroadcastPort", false);
                m_GWRDPPort = RASSerialize.Property(m_GWRDPPort, bLoad, ref parentNode, "GatewayRDPPort", false);
                m_GWRUDPPort = RASSerialize.Property(m_GWRUDPPort, bLoad, ref parentNode, "RUDPPort", false);
                m_GWRUDPSSLPort = RASSerialize.Property(m_GWRUDPSSLPort, bLoad, ref parentNode, "RUDPSSLPort", false);
                m_GWAddressV6 = RASSerialize.Property(m_GWAddressV6, bLoad, ref parentNode, "GatewayAddressV6", false);
                m_GWBindingAddressV6 = RASSerialize.Property(m_GWBindingAddressV6, bLoad, ref parentNode, "GatewayBindAddressV6", false);
                m_GWPortV6 = RASSerialize.Property(m_GWPortV6, bLoad, ref parentNode, "GatewayPortV6", false);
                m_GWSSLPortV6 = RASSerialize.Property(m_GWSSLPortV6, bLoad, ref parentNode, "GatewaySSLPortV6", false);
                m_GWClientMgrPortV6 = RASSerialize.Property(m_GWClientMgrPortV6, bLoad, ref parentNode, "GWTCSPortV6", false);
                m_GWHTML5PortV6 = RASSerialize.Property(m_GWHTML5PortV6, bLoad, ref parentNode, "GWHTML5PortV6", false);
                m_GWRDPPortV6 = RASSerialize.Property(m_GWRDPPortV6, bLoad, ref parentNode, "GatewayRDPPortV6", false);
                m_GWRUDPPortV6 = RASSerialize.Property(m_GWRUDPPortV6, bLoad, ref parentNode, "RUDPPortV6", false);
                m_GWRUDPSSLPortV6 = RASSerialize.Property(m_GWRUDPSSLPortV6, bLoad, ref parentNode, "RUDPSSLPortV6", false);

                // FIPS mode and server message sit one level deeper: in the first child of an
                // AgentInfo element below parentNode, not in parentNode itself.
                XmlNode infoNode = parentNode.SelectSingleNode("AgentInfo");
                // Without an AgentInfo element, m_FIPSMode, ServerMessage and AgentState keep
                // their current values.
                if (infoNode != null)
                {
                    XmlNode contentNode = infoNode.ChildNodes[0];
                    // Covers an AgentInfo element that has no child node; the same three members
                    // then stay as they were.
                    if (contentNode != null)
                    {
                        m_FIPSMode = RASSerialize.Property(m_FIPSMode, bLoad, ref contentNode, "FIPSMode", false);
                        ServerMessage = RASSerialize.Property(ServerMessage, bLoad, ref contentNode, "ServerMessage", false);

                        // A non-empty ServerMessage sets AgentState to NotVerified, except that
                        // PortMismatch is kept; this check runs regardless of bLoad whenever the
                        // content node exists.
                        if (!String.IsNullOrEmpty(ServerMessage) && AgentState != AgentState.PortMismatch)
                            AgentState = AgentState.NotVerified;
                    }
                }
            }
        }

        /// <summary>
        /// Orders two status objects field by field and returns the first non-zero result, so the
        /// sequence below is the sort priority: base values, then derived strings, then enums, then
        /// counters. Any new property must be added both here and in GetHashCode to keep the two in
        /// step.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            // A difference found by the base class decides the order before any gateway field is
            // looked at.
            int iRes = base.CompareToValues(other);
            if (iRes != 0)
            {
                return iRes;
            }

            // Objects of a different type are ordered through CompareTypes instead of by their
            // fields.
            if (!(other is GWSysInfo))
            {
                return CompareTypes(other);
            }

            // The type test above guarantees this cast succeeds.
            GWSysInfo newObj = (GWSysInfo)other;

            // Null is mapped to an empty string so that the comparison cannot throw and a null
            // sorts equal to an empty value. String CompareTo uses the current culture, so the
            // order of non-ASCII text can vary with it.
            string strCipher = CipherStr ?? String.Empty;
            string strOtherCipher = newObj.CipherStr ?? String.Empty;
            iRes = strCipher.CompareTo(strOtherCipher);
            if (iRes != 0)
            {
                return iRes;
            }

            string strIPs = AvailableIPs ?? String.Empty;
            string strOtherIPs = newObj.AvailableIPs ?? String.Empty;
            iRes = strIPs.CompareTo(strOtherIPs);
            if (iRes != 0)
            {
                return iRes;
            }

            // Socket getters are rebuilt on every access, so this compares the combined flag, IP
            // version, address and port state rather than each raw field. Example: two gateways
            // with equal ports but m_IPVer Version4 and BothVersions differ here, because only the
            // second string has an IPv6 part after the comma.
            string strGWTCPSocks = GatewayTCPSock ?? String.Empty;
            string strOtherGWTCPSocks = newObj.GatewayTCPSock ?? String.Empty;
            iRes = strGWTCPSocks.CompareTo(strOtherGWTCPSocks);
            if (iRes != 0)
            {
                return iRes;
            }

            string strGWTCPSSLSocks = GatewaySSLTCPSock ?? String.Empty;
            string strOtherGWTCPSSLSocks = newObj.GatewaySSLTCPSock ?? String.Empty;
            iRes = strGWTCPSSLSocks.CompareTo(strOtherGWTCPSSLSocks);
            if (iRes != 0)
            {
                return iRes;
            }

            string strTCSUDPSocks = ClientManagerUDPSock ?? String.Empty;
            string strOtherTCSUDPSocks = newObj.ClientManagerUDPSock ?? String.Empty;
            iRes = strTCSUDPSocks.CompareTo(strOtherTCSUDPSocks);
            if (iRes != 0)
            {
                return iRes;
            }

            string strHTML5TCPSocks = HTML5TCPSock ?? String.Empty;
            string strOtherHTML5TCPSocks = newObj.HTML5TCPSock ?? String.Empty;
            iRes = strHTML5TCPSocks.CompareTo(strOtherHTML5TCPSocks);
            if (iRes != 0)
            {
                return iRes;
            }

            string strBroadCastUDPSocks = BroadcastUDPSock ?? String.Empty;
            string strOtherBroadCastUDPSocks = newObj.BroadcastUDPSock ?? String.Empty;
            iRes = strBroadCastUDPSocks.CompareTo(strOtherBroadCastUDPSocks);
            if (iRes != 0)
            {
                return iRes;
            }

            string strRUDPSocks = RDPTunnelUDPSock ?? String.Empty;
            string strOtherRUDPSocks = newObj.RDPTunnelUDPSock ?? String.Empty;
            iRes = strRUDPSocks.CompareTo(strOtherRUDPSocks);
            if (iRes != 0)
            {
                return iRes;
            }

            string strPref = PreferredPA ?? String.Empty;
            string strOtherPref = newObj.PreferredPA ?? String.Empty;
            iRes = strPref.CompareTo(strOtherPref);
            if (iRes != 0)
            {
                return iRes;
            }

            string strServerMessage = ServerMessage ?? String.Empty;
            string strOtherServerMessage = newObj.ServerMessage ?? String.Empty;
            iRes = strServerMessage.CompareTo(strOtherServerMessage);
            if (iRes != 0)
            {
                return iRes;
            }

            // The FIPS text is compared, not m_FIPSMode, so only the four possible texts are
            // distinguished.
            string strFIPSMode = FIPSMode ?? String.Empty;
            string strOtherFIPSMode = newObj.FIPSMode ?? String.Empty;
            iRes = strFIPSMode.CompareTo(strOtherFIPSMode);
            if (iRes != 0)
            {
                return iRes;
            }

            string strRudpSslSocks = RDPTunnelSSLUDPSock ?? String.Empty;
            string strOtherRudpSslSocks = newObj.RDPTunnelSSLUDPSock ?? String.Empty;
            iRes = strRudpSslSocks.CompareTo(strOtherRudpSslSocks);
            if (iRes != 0)
            {
                return iRes;
            }

            string strRDPSocks = RDPTCPSock ?? String.Empty;
            string strOtherRDPSocks = newObj.RDPTCPSock ?? String.Empty;
            iRes = strRDPSocks.CompareTo(strOtherRDPSocks);
            if (iRes != 0)
            {
                return iRes;
            }


            // Enum and unsigned counter comparisons follow; a counter holding 3 compared with one
            // holding 7 returns a negative value and ends the method there.
            iRes = GWMode.CompareTo(newObj.GWMode);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = CipherStrength.CompareTo(newObj.CipherStrength);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = HTTPRedirs.CompareTo(newObj.HTTPRedirs);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxHTTPRedirs.CompareTo(newObj.MaxHTTPRedirs);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = WyseConns.CompareTo(newObj.WyseConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxWyseConns.CompareTo(newObj.MaxWyseConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = WyseSSLConns.CompareTo(newObj.WyseSSLConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxWyseSSLConns.CompareTo(newObj.MaxWyseSSLConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = HTML5Conns.CompareTo(newObj.HTML5Conns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxHTML5Conns.CompareTo(newObj.MaxHTML5Conns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = ClientMgrTCPConns.CompareTo(newObj.ClientMgrTCPConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = ClientMgrTCPSSLConns.CompareTo(newObj.ClientMgrTCPSSLConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxClientMgrTCPConns.CompareTo(newObj.MaxClientMgrTCPConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxClientMgrTCPSSLConns.CompareTo(newObj.MaxClientMgrTCPSSLConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = ActiveRDPSessions.CompareTo(newObj.ActiveRDPSessions);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = ActiveRDPSSLSessions.CompareTo(newObj.ActiveRDPSSLSessions);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxRDPSessions.CompareTo(newObj.MaxRDPSessions);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxRDPSSLSessions.CompareTo(newObj.MaxRDPSSLSessions);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = TotalConnections.CompareTo(newObj.TotalConnections);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = CachedSockets.CompareTo(newObj.CachedSockets);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = ActiveThreads.CompareTo(newObj.ActiveThreads);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = SSLVersion.CompareTo(newObj.SSLVersion);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = SecurityMode.CompareTo(newObj.SecurityMode);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = IdleThreads.CompareTo(newObj.IdleThreads);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = HTTPSRedirs.CompareTo(newObj.HTTPSRedirs);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxHTTPSRedirs.CompareTo(newObj.MaxHTTPSRedirs);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = HTML5SSLConns.CompareTo(newObj.HTML5SSLConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxHTML5SSLConns.CompareTo(newObj.MaxHTML5SSLConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = RDPUDPTunnels.CompareTo(newObj.RDPUDPTunnels);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = RDPUDPDTLSTunnels.CompareTo(newObj.RDPUDPDTLSTunnels);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxRDPUDPTunnels.CompareTo(newObj.MaxRDPUDPTunnels);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxRDPUDPDTLSTunnels.CompareTo(newObj.MaxRDPUDPDTLSTunnels);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = ClientConns.CompareTo(newObj.ClientConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = MaxClientConns.CompareTo(newObj.MaxClientConns);
            if (iRes != 0)
            {
                return iRes;
            }

            iRes = ClientSSLConns.CompareTo(newObj.ClientSSLConns);
            if (iRes != 0)
            {
                return iRes;
            }

            // The last counter's result is returned as is, so 0 means every value checked in this
            // method matched.
            iRes = MaxClientSSLConns.CompareTo(newObj.MaxClientSSLConns);
            return iRes;
        }

        /// <summary>
        /// Combines the base hash with the same thirteen derived strings and thirty-six enums and
        /// counters that CompareToValues compares; a value added to one method and not the other
        /// breaks that correspondence.
        /// </summary>
        public override int GetHashCode()
        {
            // Same null-to-empty mapping as in CompareToValues, so a null string and an empty
            // string hash the same.
            string strCipher = CipherStr ?? String.Empty;
            string strIPs = AvailableIPs ?? String.Empty;
            string strGWTCPSocks = GatewayTCPSock ?? String.Empty;
            string strGWTCPSSLSocks = GatewaySSLTCPSock ?? String.Empty;
            string strTCSUDPSocks = ClientManagerUDPSock ?? String.Empty;
            string strHTML5TCPSocks = HTML5TCPSock ?? String.Empty;
            string strBroadCastUDPSocks = BroadcastUDPSock ?? String.Empty;
            string strRUDPSocks = RDPTunnelUDPSock ?? String.Empty;
            string strRudpSslSocks = RDPTunnelSSLUDPSock ?? String.Empty;
            string strRDPSocks = RDPTCPSock ?? String.Empty;
            string strPref = PreferredPA ?? String.Empty;
            string strServerMessage = ServerMessage ?? String.Empty;
            string strFIPSMode = FIPSMode ?? String.Empty;

            // XOR does not depend on order, so this listing need not follow CompareToValues; a
            // uint hashes to its own value, so two counters holding 5 and 3 together contribute 5
            // ^ 3 = 6.
            int iRes = base.GetHashCode() ^
                    strGWTCPSocks.GetHashCode() ^
                    strTCSUDPSocks.GetHashCode() ^
                    strHTML5TCPSocks.GetHashCode() ^
                    strBroadCastUDPSocks.GetHashCode() ^
                    strServerMessage.GetHashCode() ^
                    strRDPSocks.GetHashCode() ^
                    strIPs.GetHashCode() ^
                    strRUDPSocks.GetHashCode() ^
                    strFIPSMode.GetHashCode() ^
                    strGWTCPSSLSocks.GetHashCode() ^
                    strRudpSslSocks.GetHashCode() ^
                    GWMode.GetHashCode() ^
                    strPref.GetHashCode() ^
                    strCipher.GetHashCode() ^
                    WyseConns.GetHashCode() ^
                    WyseSSLConns.GetHashCode() ^
                    HTML5Conns.GetHashCode() ^
                    HTTPRedirs.GetHashCode() ^
                    SSLVersion.GetHashCode() ^
                    IdleThreads.GetHashCode() ^
                    SecurityMode.GetHashCode() ^
                    MaxWyseConns.GetHashCode() ^
                    MaxWyseSSLConns.GetHashCode() ^
                    TotalConnections.GetHashCode() ^
                    CachedSockets.GetHashCode() ^
                    ActiveThreads.GetHashCode() ^
                    MaxHTML5Conns.GetHashCode() ^
                    MaxHTTPRedirs.GetHashCode() ^
                    ClientMgrTCPConns.GetHashCode() ^
                    CipherStrength.GetHashCode() ^
                    MaxRDPSessions.GetHashCode() ^
                    MaxClientMgrTCPConns.GetHashCode() ^
                    ClientMgrTCPSSLConns.GetHashCode() ^
                    MaxRDPSSLSessions.GetHashCode() ^
                    ActiveRDPSessions.GetHashCode() ^
                    ActiveRDPSSLSessions.GetHashCode() ^
                    MaxClientMgrTCPSSLConns.GetHashCode() ^
                    HTTPSRedirs.GetHashCode() ^
                    MaxHTTPSRedirs.GetHashCode() ^
                    HTML5SSLConns.GetHashCode() ^
                    MaxHTML5SSLConns.GetHashCode() ^
                    RDPUDPTunnels.GetHashCode() ^
                    RDPUDPDTLSTunnels.GetHashCode() ^
                    MaxRDPUDPTunnels.GetHashCode() ^
                    MaxRDPUDPDTLSTunnels.GetHashCode() ^
                    ClientConns.GetHashCode() ^
                    MaxClientConns.GetHashCode() ^
                    ClientSSLConns.GetHashCode() ^
                    MaxClientSSLConns.GetHashCode();

            return iRes;
        }

        /// <summary>
        /// Typed comparison for IComparable&lt;GWSysInfo&gt;; it hands the work to the base
        /// CompareTo rather than calling CompareToValues directly.
        /// </summary>
        public int CompareTo(GWSysInfo other)
        {
            return base.CompareTo(other);
        }
    }
}
