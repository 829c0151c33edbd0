/*
 * Models a secure gateway server whose public settings are mostly a facade: each such property
 * forwards to one of seven private settings groups (mode, network, SSL/TLS, user portal, Wyse,
 * security, web) and holds no value itself. Serialize moves the base fields, the gateway's
 * addresses, seven Inherit flags, every group and a few internal values through one XML node, with
 * bLoad choosing the direction. LoadOverriddenSetings then replaces each group whose Inherit flag
 * is set with the site's default group, so facade reads reflect defaults from that point. The
 * constructor creates all seven groups so properties and Serialize can use them at once.
 */
namespace RASAdminEngine.Core.OutputModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.CodeEmission;
    using RASAdminEngine.Core.Interfaces;
    using RASAdminEngine.Core.Process;

    /// <summary>
    /// Builds on GenericServer; Server, m_SiteId and the base Serialize used below come from that
    /// base chain.
    /// </summary>
    public class Gateway : GenericServer
    {
        [FormatTableView(4, 18)]
        public string PublicAddress { get; internal set; }

        [FormatTableView(5, 18)]
        public IPVersion IPVersion { get; internal set; }

        /// <summary>
        /// Comma-separated address list, moved by Property_IPList rather than the plain property
        /// helper and split into entries by GetIPsAsList.
        /// </summary>
        [FormatTableView(6, 18)]
        public string IPs { get; internal set; }

        /// <summary>
        /// The bind addresses are plain strings under GWBindAddress and GWBindAddressV6, while the
        /// two OptimizeConnection lists go through Property_IPList like IPs.
        /// </summary>
        public string BindV4Addresses { get; internal set; }

        public string OptimizeConnectionIPv4 { get; internal set; }

        public string BindV6Addresses { get; internal set; }

        public string OptimizeConnectionIPv6 { get; internal set; }

        // PROPERTIES OVERRIDED BY DEFAULT SETTINGS

        public GatewayMode Mode
        {
            // This and each following grouped property has no backing field: the getter and setter
            // reach into whichever group object is current. When LoadOverriddenSetings swaps that
            // object for a site default, values set earlier through these setters are no longer
            // visible.
            get { return this.ModeSettings.Mode; }
            internal set { this.ModeSettings.Mode = value; }
        }

        public bool NormalModeForwarding
        {
            get { return this.ModeSettings.NormalModeForwarding; }
            internal set { this.ModeSettings.NormalModeForwarding = value; }
        }

        public string ForwardGatewayServers
        {
            get { return this.ModeSettings.ForwardGatewayServers; }
            internal set { this.ModeSettings.ForwardGatewayServers = value; }
        }

        /// <summary>
        /// Same LegacyName mapping as EnrollmentServer's property of this name, but the value lives
        /// in ModeSettings, so it follows the mode group when that group is inherited.
        /// </summary>
        [LegacyName("PreferredBrokerId", APIVersion.v4)]
        public uint PreferredConnectionBrokerId
        {
            get { return this.ModeSettings.PreferredConnectionBrokerId; }
            internal set { this.ModeSettings.PreferredConnectionBrokerId = value; }
        }

        public string ForwardHttpServers
        {
            get { return this.ModeSettings.ForwardHttpServers; }
            internal set { this.ModeSettings.ForwardHttpServers = value; }
        }

        public bool EnableGatewayPort
        {
            // From here through DOSPro, properties map onto NetworkSettings, so
            // InheritDefaultNetworkSettings governs them as one unit.
            get { return this.NetworkSettings.EnableGatewayPort; }
            internal set { this.NetworkSettings.EnableGatewayPort = value; }
        }

        public uint GatewayPort
        {
            get { return this.NetworkSettings.GatewayPort; }
            internal set { this.NetworkSettings.GatewayPort = value; }
        }

        public bool OnlyAllowAcmeHttp
        {
            get { return this.NetworkSettings.OnlyAllowAcmeHttp; }
            internal set { this.NetworkSettings.OnlyAllowAcmeHttp = value; }
        }

        public bool EnableRDP
        {
            get { return this.NetworkSettings.EnableRDP; }
            internal set { this.NetworkSettings.EnableRDP = value; }
        }

        public uint RDPPort
        {
            get { return this.NetworkSettings.RDPPort; }
            internal set { this.NetworkSettings.RDPPort = value; }
        }

        public bool Broadcast
        {
            get { return this.NetworkSettings.Broadcast; }
            internal set { this.NetworkSettings.Broadcast = value; }
        }

        public bool EnableRDPUDP
        {
            get { return this.NetworkSettings.EnableRDPUDP; }
            internal set { this.NetworkSettings.EnableRDPUDP = value; }
        }

        public bool EnableDeviceManagerPort
        {
            get { return this.NetworkSettings.EnableDeviceManagerPort; }
            internal set { this.NetworkSettings.EnableDeviceManagerPort = value; }
        }

        public bool DOSPro
        {
            get { return this.NetworkSettings.DOSPro; }
            internal set { this.NetworkSettings.DOSPro = value; }
        }

        public bool EnableSSL
        {
            // From here through HSTSPreload, properties map onto SslTlsSettings; SetCipherStr at
            // the end of the class also goes through this group.
            get { return this.SslTlsSettings.EnableSSL; }
            internal set { this.SslTlsSettings.EnableSSL = value; }
        }

        public uint SSLPort
        {
            get { return this.SslTlsSettings.SSLPort; }
            internal set { this.SslTlsSettings.SSLPort = value; }
        }

        public AcceptedSSLVersion MinSSLVersion
        {
            get { return this.SslTlsSettings.MinSSLVersion; }
            internal set { this.SslTlsSettings.MinSSLVersion = value; }
        }

        public CipherStrength CipherStrength
        {
            get { return this.SslTlsSettings.CipherStrength; }
            internal set { this.SslTlsSettings.CipherStrength = value; }
        }

        public string Cipher
        {
            get { return this.SslTlsSettings.Cipher; }
            internal set { this.SslTlsSettings.Cipher = value; }
        }

        public bool CipherPreference
        {
            get { return this.SslTlsSettings.CipherPreference; }
            internal set { this.SslTlsSettings.CipherPreference = value; }
        }

        public uint CertificateId
        {
            get { return this.SslTlsSettings.CertificateId; }
            internal set { this.SslTlsSettings.CertificateId = value; }
        }

        public bool EnableHSTS
        {
            get { return this.SslTlsSettings.EnableHSTS; }
            internal set { this.SslTlsSettings.EnableHSTS = value; }
        }

        public uint HSTSMaxAge
        {
            get { return this.SslTlsSettings.HSTSMaxAge; }
            internal set { this.SslTlsSettings.HSTSMaxAge = value; }
        }

        public bool HSTSIncludeSubdomains
        {
            get { return this.SslTlsSettings.HSTSIncludeSubdomains; }
            internal set { this.SslTlsSettings.HSTSIncludeSubdomains = value; }
        }

        public bool HSTSPreload
        {
            get { return this.SslTlsSettings.HSTSPreload; }
            internal set { this.SslTlsSettings.HSTSPreload = value; }
        }

        public bool EnableUserPortal
        {
            // From here through AlternateNLBPort, properties map onto UserPortalSettings and are
            // replaced together when InheritDefaultUserPortalSettings is set.
            get { return this.UserPortalSettings.EnableUserPortal; }
            internal set { this.UserPortalSettings.EnableUserPortal = value; }
        }

        public uint UserPortalPort
        {
            get { return this.UserPortalSettings.UserPortalPort; }
            internal set { this.UserPortalSettings.UserPortalPort = value; }
        }

        public LaunchMethod LaunchMethod
        {
            get { return this.UserPortalSettings.LaunchMethod; }
            internal set { this.UserPortalSettings.LaunchMethod = value; }
        }

        public bool AllowLaunchMethod
        {
            get { return this.UserPortalSettings.AllowLaunchMethod; }
            internal set { this.UserPortalSettings.AllowLaunchMethod = value; }
        }

        public bool AllowAppsInNewTab
        {
            get { return this.UserPortalSettings.AllowAppsInNewTab; }
            internal set { this.UserPortalSettings.AllowAppsInNewTab = value; }
        }

        public bool UsePreWin2000LoginFormat
        {
            get { return this.UserPortalSettings.UsePreWin2000LoginFormat; }
            internal set { this.UserPortalSettings.UsePreWin2000LoginFormat = value; }
        }

        public bool AllowEmbed
        {
            get { return this.UserPortalSettings.AllowEmbed; }
            internal set { this.UserPortalSettings.AllowEmbed = value; }
        }

        public bool UseAutoKeyboardDetect
        {
            get { return this.UserPortalSettings.UseAutoKeyboardDetect; }
            internal set { this.UserPortalSettings.UseAutoKeyboardDetect = value; }
        }

        public FileTransferControlMode FileTransferMode
        {
            get { return this.UserPortalSettings.FileTransferMode; }
            internal set { this.UserPortalSettings.FileTransferMode = value; }
        }

        public ClipboardDirections ClipboardDirection
        {
            get { return this.UserPortalSettings.ClipboardDirection; }
            internal set { this.UserPortalSettings.ClipboardDirection = value; }
        }

        public bool AllowCORS
        {
            get { return this.UserPortalSettings.AllowCORS; }
            internal set { this.UserPortalSettings.AllowCORS = value; }
        }

        public bool UseClientIPDetectionService
        {
            get { return this.UserPortalSettings.UseClientIPDetectionService; }
            internal set { this.UserPortalSettings.UseClientIPDetectionService = value; }
        }

        public string ClientIPPDetectionServiceURL
        {
            get { return this.UserPortalSettings.ClientIPPDetectionServiceURL; }
            internal set { this.UserPortalSettings.ClientIPPDetectionServiceURL = value; }
        }

        public DetectClientMode DetectClientMode
        {
            get { return this.UserPortalSettings.DetectClientMode; }
            internal set { this.UserPortalSettings.DetectClientMode = value; }
        }

        public uint ClientDetectionTimeout
        {
            get { return this.UserPortalSettings.ClientDetectionTimeout; }
            internal set { this.UserPortalSettings.ClientDetectionTimeout = value; }
        }

        public uint BrowserCacheTimeInMonths
        {
            get { return this.UserPortalSettings.BrowserCacheTimeInMonths; }
            internal set { this.UserPortalSettings.BrowserCacheTimeInMonths = value; }
        }

        public List<string> AllowedDomainsForCORS
        {
            // The getter hands out the group's own list object, so adding or removing domains on
            // it changes the group directly; the setter swaps the reference instead.
            get { return this.UserPortalSettings.AllowedDomainsForCORS; }
            internal set { this.UserPortalSettings.AllowedDomainsForCORS = value; }
        }

        public bool EnableAlternateNLBHost
        {
            get { return this.UserPortalSettings.EnableAlternateNLBHost; }
            internal set { this.UserPortalSettings.EnableAlternateNLBHost = value; }
        }

        public string AlternateNLBHost
        {
            get { return this.UserPortalSettings.AlternateNLBHost; }
            internal set { this.UserPortalSettings.AlternateNLBHost = value; }
        }

        public bool EnableAlternateNLBPort
        {
            get { return this.UserPortalSettings.EnableAlternateNLBPort; }
            internal set { this.UserPortalSettings.EnableAlternateNLBPort = value; }
        }

        public uint AlternateNLBPort
        {
            get { return this.UserPortalSettings.AlternateNLBPort; }
            internal set { this.UserPortalSettings.AlternateNLBPort = value; }
        }

        public bool EnableWyseSupport
        {
            // The two Wyse properties map onto WyseSettings.
            get { return this.WyseSettings.EnableWyseSupport; }
            internal set { this.WyseSettings.EnableWyseSupport = value; }
        }

        public bool DisableWyseCertWarn
        {
            get { return this.WyseSettings.DisableWyseCertWarn; }
            internal set { this.WyseSettings.DisableWyseCertWarn = value; }
        }

        public GatewaySecurityMode SecurityMode
        {
            // From here through WebAPISecret, properties map onto SecuritySettings.
            get { return this.SecuritySettings.SecurityMode; }
            internal set { this.SecuritySettings.SecurityMode = value; }
        }

        public List<string> MACAllowExcept
        {
            // As with AllowedDomainsForCORS, MACAllowExcept and MACAllowOnly return the group's
            // list references, so edits through them go straight into SecuritySettings.
            get { return this.SecuritySettings.MACAllowExcept; }
            internal set { this.SecuritySettings.MACAllowExcept = value; }
        }

        public List<string> MACAllowOnly
        {
            get { return this.SecuritySettings.MACAllowOnly; }
            internal set { this.SecuritySettings.MACAllowOnly = value; }
        }

        public bool BlockAccessStandardRASSessions
        {
            get { return this.SecuritySettings.BlockAccessStandardRASSessions; }
            internal set { this.SecuritySettings.BlockAccessStandardRASSessions = value; }
        }

        public bool BlockAccessUserPortal
        {
            get { return this.SecuritySettings.BlockAccessUserPortal; }
            internal set { this.SecuritySettings.BlockAccessUserPortal = value; }
        }

        public bool BlockAccessSessionLaunchWebAPI
        {
            get { return this.SecuritySettings.BlockAccessSessionLaunchWebAPI; }
            internal set { this.SecuritySettings.BlockAccessSessionLaunchWebAPI = value; }
        }

        public bool BlockAccessSessionLaunchCBAPI
        {
            get { return this.SecuritySettings.BlockAccessSessionLaunchCBAPI; }
            internal set { this.SecuritySettings.BlockAccessSessionLaunchCBAPI = value; }
        }

        public bool BlockAccessDeprecatedWebAPI
        {
            get { return this.SecuritySettings.BlockAccessDeprecatedWebAPI; }
            internal set { this.SecuritySettings.BlockAccessDeprecatedWebAPI = value; }
        }

        public string WebAPISecret
        {
            get { return this.SecuritySettings.WebAPISecret; }
            internal set { this.SecuritySettings.WebAPISecret = value; }
        }

        public string WebRequestsURL
        {
            // The last three grouped properties map onto WebSettings.
            get { return this.WebSettings.WebRequestsURL; }
            internal set { this.WebSettings.WebRequestsURL = value; }
        }

        public string WebCookie
        {
            get { return this.WebSettings.WebCookie; }
            internal set { this.WebSettings.WebCookie = value; }
        }

        public bool UseSecureWebCookie
        {
            get { return this.WebSettings.UseSecureWebCookie; }
            internal set { this.WebSettings.UseSecureWebCookie = value; }
        }

        /// <summary>
        /// Each flag selects one group for replacement in LoadOverriddenSetings; they are plain
        /// auto-properties, read from or written to the InheritGW_ elements before the groups
        /// themselves are serialized.
        /// </summary>
        public bool InheritDefaultModeSettings { get; set; }
        public bool InheritDefaultNetworkSettings { get; set; }
        public bool InheritDefaultSslTlsSettings { get; set; }
        public bool InheritDefaultUserPortalSettings { get; set; }
        public bool InheritDefaultWyseSettings { get; set; }
        public bool InheritDefaultSecuritySettings { get; set; }
        public bool InheritDefaultWebSettings { get; set; }

        /// <summary>
        /// These internal values are serialized last, after all groups, and are not exposed through
        /// any public property.
        /// </summary>
        internal uint SettingVer { get; set; }

        internal uint RanID { get; set; }

        internal bool SSLSettMonitor { get; set; }

        internal uint FwGatewayID { get; set; }

        internal bool UseDefAgentSett { get; set; }

        /// <summary>
        /// The seven groups are owned by this instance until LoadOverriddenSetings replaces one
        /// with the object returned from GatewayDefaultSettings.
        /// </summary>
        private GatewayDefaultModeSettings ModeSettings;
        private GatewayDefaultNetworkSettings NetworkSettings;
        private GatewayDefaultSslTlsSettings SslTlsSettings;
        private GatewayDefaultUserPortalSettings UserPortalSettings;
        private GatewayDefaultWyseSettings WyseSettings;
        private GatewayDefaultSecuritySettings SecuritySettings;
        private GatewayDefaultWebSettings WebSettings;

        public Gateway()
            : base()
        {
            // Each group starts as a fresh object so the facade properties and Serialize can
            // dereference it before any defaults are loaded.
            this.ModeSettings = new GatewayDefaultModeSettings();
            this.NetworkSettings = new GatewayDefaultNetworkSettings();
            this.SslTlsSettings = new GatewayDefaultSslTlsSettings();
            this.UserPortalSettings = new GatewayDefaultUserPortalSettings();
            this.WyseSettings = new GatewayDefaultWyseSettings();
            this.SecuritySettings = new GatewayDefaultSecuritySettings();
            this.WebSettings = new GatewayDefaultWebSettings();
        }

        internal List<string> GetIPsAsList()
        {
            // Splits on commas with no trimming or empty-entry removal: "A, B" gives "A" and " B",
            // an empty IPs gives one empty entry, and a null IPs throws NullReferenceException.
            return this.IPs.Split(',').ToList<string>();
        }

        override internal uint GetDBTableID()
        {
            // Fixed table ID for gateways; EnrollmentServer returns 80 from the same override.
            return 3;
        }

        override internal string GetObjectTableDesc()
        {
            // Display text for this object type, returned through the same override
            // EnrollmentServer uses with its own text.
            return "RAS Secure Gateway";
        }

        /// <summary>
        /// Reads the seven Inherit flags as they stand, so on a loaded object it should follow
        /// Serialize; on a new object every flag is false and nothing changes.
        /// </summary>
        override internal void LoadOverriddenSetings(IRemoteSettings session)
        {
            // Created up front so the guarded assignments below have an object even when no flag
            // asks for a load.
            GatewayDefaultSettings defSetting = new GatewayDefaultSettings();
            // The helper is only contacted when at least one group is inherited; with every flag
            // false the method makes no call through session.
            if (this.InheritDefaultModeSettings || this.InheritDefaultNetworkSettings ||
                this.InheritDefaultSslTlsSettings || this.InheritDefaultUserPortalSettings || 
                this.InheritDefaultWyseSettings || this.InheritDefaultSecuritySettings ||
                this.InheritDefaultWebSettings)
            {
                // A new helper per call, built on the caller's session.
                ListsProcessHelper helper = new ListsProcessHelper(session);
                // The helper receives defSetting and this gateway's m_SiteId, and the GetDef calls
                // below take each group from that same object, so the site ID passed here decides
                // which defaults are used.
                helper.GetDefaultListObject(defSetting, this.m_SiteId, false, false);
            }

            if (defSetting != null)
            {
                // Each set flag replaces the whole group object, not single fields: with only
                // InheritDefaultSslTlsSettings true, all SSL/TLS properties such as SSLPort and
                // Cipher now read the default group while the other six groups keep their own
                // values.
                if (this.InheritDefaultModeSettings) this.ModeSettings = defSetting.GetDefModeSettings();
                if (this.InheritDefaultNetworkSettings) this.NetworkSettings = defSetting.GetDefNetworkSettings();
                if (this.InheritDefaultSslTlsSettings) this.SslTlsSettings = defSetting.GetDefSslTlsSettings();
                if (this.InheritDefaultUserPortalSettings) this.UserPortalSettings = defSetting.GetDefUserPortalSettings();
                if (this.InheritDefaultWyseSettings) this.WyseSettings = defSetting.GetDefWyseSettings();
                if (this.InheritDefaultSecuritySettings) this.SecuritySettings = defSetting.GetDefSecuritySettings();
                if (this.InheritDefaultWebSettings) this.WebSettings = defSetting.GetDefWebSettings();
            }
        }

        /// <summary>
        /// Order matters for the shared node: base fields, gateway addresses, Inherit flags, the
        /// seven groups, then the internal values. The same sequence runs for both directions, and
        /// each helper's return value is assigned back so one call covers load and save.
        /// </summary>
        override internal void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // The server name is stored under Server here, while EnrollmentServer uses Name for
            // the same property.
            this.Server = RASSerialize.Property<string>(this.Server, bLoad, ref parentNode, "Server", true);
            this.PublicAddress = RASSerialize.Property<string>(this.PublicAddress, bLoad, ref parentNode, "PublicAddress", true);
            // IPVersion is stored under IPVer through the generic helper typed to the enum.
            this.IPVersion = RASSerialize.Property<IPVersion>(this.IPVersion, bLoad, ref parentNode, "IPVer", true);
            // IPs and both OptimizeConnection lists use Property_IPList, which takes no trailing
            // bool unlike the generic helper.
            this.IPs = RASSerialize.Property_IPList(this.IPs, bLoad, ref parentNode, "CGW_IPs");
            this.BindV4Addresses = RASSerialize.Property<string>(this.BindV4Addresses, bLoad, ref parentNode, "GWBindAddress", true);
            this.OptimizeConnectionIPv4 = RASSerialize.Property_IPList(this.OptimizeConnectionIPv4, bLoad, ref parentNode, "GWSlowConnIPs");
            this.BindV6Addresses = RASSerialize.Property<string>(this.BindV6Addresses, bLoad, ref parentNode, "GWBindAddressV6", true);
            this.OptimizeConnectionIPv6 = RASSerialize.Property_IPList(this.OptimizeConnectionIPv6, bLoad, ref parentNode, "GWSlowConnIPsV6");

            // Each flag is handled under its own InheritGW_ element; the groups below are
            // serialized regardless of these flags.
            this.InheritDefaultModeSettings = RASSerialize.Property<bool>(this.InheritDefaultModeSettings, bLoad, ref parentNode, "InheritGW_Mode", true);
            this.InheritDefaultNetworkSettings = RASSerialize.Property<bool>(this.InheritDefaultNetworkSettings, bLoad, ref parentNode, "InheritGW_Network", true);
            this.InheritDefaultSslTlsSettings = RASSerialize.Property<bool>(this.InheritDefaultSslTlsSettings, bLoad, ref parentNode, "InheritGW_SSL_TLS", true);
            this.InheritDefaultUserPortalSettings = RASSerialize.Property<bool>(this.InheritDefaultUserPortalSettings, bLoad, ref parentNode, "InheritGW_HTML", true);
            this.InheritDefaultWyseSettings = RASSerialize.Property<bool>(this.InheritDefaultWyseSettings, bLoad, ref parentNode, "InheritGW_Wyse", true);
            this.InheritDefaultSecuritySettings = RASSerialize.Property<bool>(this.InheritDefaultSecuritySettings, bLoad, ref parentNode, "InheritGW_Security", true);
            this.InheritDefaultWebSettings = RASSerialize.Property<bool>(this.InheritDefaultWebSettings, bLoad, ref parentNode, "InheritGW_WebRequests", true);

            // Each group receives the gateway's own parentNode by reference, in the same order for
            // load and save.
            this.ModeSettings.Serialize(bLoad, ref parentNode);
            this.NetworkSettings.Serialize(bLoad, ref parentNode);
            this.SslTlsSettings.Serialize(bLoad, ref parentNode);
            this.UserPortalSettings.Serialize(bLoad, ref parentNode);
            this.WyseSettings.Serialize(bLoad, ref parentNode);
            this.SecuritySettings.Serialize(bLoad, ref parentNode);
            this.WebSettings.Serialize(bLoad, ref parentNode);

            // Internal values come last, each under an element named like the property except
            // FwGatewayID, which uses FwGWID.
            this.SettingVer = RASSerialize.Property<uint>(this.SettingVer, bLoad, ref parentNode, "SettingVer", true);
            this.RanID = RASSerialize.Property<uint>(this.RanID, bLoad, ref parentNode, "RanID", true);
            this.SSLSettMonitor = RASSerialize.Property<bool>(this.SSLSettMonitor, bLoad, ref parentNode, "SSLSettMonitor", true);
            this.FwGatewayID = RASSerialize.Property<uint>(this.FwGatewayID, bLoad, ref parentNode, "FwGWID", true);
            this.UseDefAgentSett = RASSerialize.Property<bool>(this.UseDefAgentSett, bLoad, ref parentNode, "UseDefAgentSett", true);
        }

        internal bool SetCipherStr(string customCipher)
        {
            // Passes the custom cipher string to the current SSL/TLS group and returns its result;
            // if that group was inherited, the call goes to the default group object.
            return this.SslTlsSettings.SetCipherStr(customCipher);
        }
    }
}
