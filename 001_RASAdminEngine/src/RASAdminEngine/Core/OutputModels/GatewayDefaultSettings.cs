/*
 * Presents the gateway's default settings as one flat object that is split internally into seven
 * sub-objects: mode, network, SSL/TLS, user portal, Wyse, security and web. Each public property
 * of GatewayDefaultSettings holds no state of its own; its get and set go straight to one
 * sub-object. Serialize hands the same load flag and XML parent node to every sub-object in a
 * fixed order, and each sub-object reads or writes its own values under named XML keys through
 * RASSerialize. On load, the SSL/TLS part rebuilds its Cipher string from the chosen strength.
 * Each sub-object shown here also offers CopyFrom for copying values between instances.
 */
#define RASSERIALIZE

using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;


namespace RASAdminEngine.Core.OutputModels
{
    public class GatewayDefaultSettings : RASBaseGenericDefaultObj
    {
        /// <summary>
        /// The seven sub-objects are readonly and are created only in the constructor. The flat
        /// properties and the GetDef accessors therefore always reach the same instances, and a
        /// change made through either route shows up in the other.
        /// </summary>
        readonly GatewayDefaultModeSettings ModeSettings;
        readonly GatewayDefaultNetworkSettings NetworkSettings;
        readonly GatewayDefaultSslTlsSettings SslTlsSettings;
        readonly GatewayDefaultUserPortalSettings UserPortalSettings;
        readonly GatewayDefaultWyseSettings WyseSettings;
        readonly GatewayDefaultSecuritySettings SecuritySettings;
        readonly GatewayDefaultWebSettings WebSettings;

        #region ADMIN ENGINE MODE - FIELDS
        [FormatTableView(1, 18)]
        public GatewayMode Mode
        {
            // The setter is internal, so outside the assembly Mode can only be read. The same
            // pattern holds for every forwarding property below.
            get => ModeSettings.Mode;
            internal set => ModeSettings.Mode = value;
        }
        [FormatTableView(2, 6)]
        public bool NormalModeForwarding
        {
            get => ModeSettings.NormalModeForwarding;
            internal set => ModeSettings.NormalModeForwarding = value;
        }

        public string ForwardGatewayServers
        {
            get => ModeSettings.ForwardGatewayServers;
            internal set => ModeSettings.ForwardGatewayServers = value;
        }

        /// <summary>
        /// The sub-object property at 459 has the same LegacyName attribute, so the flat view and
        /// the mode view carry matching metadata.
        /// </summary>
        [FormatTableView(3, 18)]
        [LegacyName("PreferredBrokerId", APIVersion.v4)]
        public uint PreferredConnectionBrokerId
        {
            get => ModeSettings.PreferredConnectionBrokerId;
            internal set => ModeSettings.PreferredConnectionBrokerId = value;
        }

        public string ForwardHttpServers
        {
            get => ModeSettings.ForwardHttpServers;
            internal set => ModeSettings.ForwardHttpServers = value;
        }
        #endregion

        #region ADMIN ENGINE NETWORK - FIELDS
        /// <summary>
        /// The network properties forward to NetworkSettings. Their XML key names are set in
        /// GatewayDefaultNetworkSettings.Serialize, not here.
        /// </summary>
        public bool EnableGatewayPort
        {
            get => NetworkSettings.EnableGatewayPort;
            internal set => NetworkSettings.EnableGatewayPort = value;
        }

        public uint GatewayPort
        {
            get => NetworkSettings.GatewayPort;
            internal set => NetworkSettings.GatewayPort = value;
        }

        public bool OnlyAllowAcmeHttp
        {
            get => NetworkSettings.OnlyAllowAcmeHttp;
            internal set => NetworkSettings.OnlyAllowAcmeHttp = value;
        }

        public bool EnableRDP
        {
            get => NetworkSettings.EnableRDP;
            internal set => NetworkSettings.EnableRDP = value;
        }

        public uint RDPPort
        {
            get => NetworkSettings.RDPPort;
            internal set => NetworkSettings.RDPPort = value;
        }

        public bool Broadcast
        {
            get => NetworkSettings.Broadcast;
            internal set => NetworkSettings.Broadcast = value;
        }

        public bool EnableRDPUDP
        {
            get => NetworkSettings.EnableRDPUDP;
            internal set => NetworkSettings.EnableRDPUDP = value;
        }

        public bool EnableDeviceManagerPort
        {
            get => NetworkSettings.EnableDeviceManagerPort;
            internal set => NetworkSettings.EnableDeviceManagerPort = value;
        }

        public bool DOSPro
        {
            get => NetworkSettings.DOSPro;
            internal set => NetworkSettings.DOSPro = value;
        }
        #endregion

        #region ADMIN ENGINE SSLTLS - FIELDS
        /// <summary>
        /// Setting CipherStrength or MinSSLVersion through these forwarders leaves Cipher
        /// unchanged. Call SetCipherStr afterwards if Cipher has to match the new strength.
        /// </summary>
        public bool EnableSSL
        {
            get => SslTlsSettings.EnableSSL;
            internal set => SslTlsSettings.EnableSSL = value;
        }

        public uint SSLPort
        {
            get => SslTlsSettings.SSLPort;
            internal set => SslTlsSettings.SSLPort = value;
        }

        /// <summary>
        /// When CipherStrength is High, MinSSLVersion decides the cipher string that SetCipherStr
        /// produces. Changing it alone leaves the current Cipher as it was.
        /// </summary>
        public AcceptedSSLVersion MinSSLVersion
        {
            get => SslTlsSettings.MinSSLVersion;
            internal set => SslTlsSettings.MinSSLVersion = value;
        }

        public CipherStrength CipherStrength
        {
            get => SslTlsSettings.CipherStrength;
            internal set => SslTlsSettings.CipherStrength = value;
        }

        public string Cipher
        {
            get => SslTlsSettings.Cipher;
            internal set => SslTlsSettings.Cipher = value;
        }

        public bool CipherPreference
        {
            get => SslTlsSettings.CipherPreference;
            internal set => SslTlsSettings.CipherPreference = value;
        }

        public uint CertificateId
        {
            get => SslTlsSettings.CertificateId;
            internal set => SslTlsSettings.CertificateId = value;
        }

        public bool EnableHSTS
        {
            get => SslTlsSettings.EnableHSTS;
            internal set => SslTlsSettings.EnableHSTS = value;
        }

        public uint HSTSMaxAge
        {
            get => SslTlsSettings.HSTSMaxAge;
            internal set => SslTlsSettings.HSTSMaxAge = value;
        }

        public bool HSTSIncludeSubdomains
        {
            get => SslTlsSettings.HSTSIncludeSubdomains;
            internal set => SslTlsSettings.HSTSIncludeSubdomains = value;
        }

        public bool HSTSPreload
        {
            get => SslTlsSettings.HSTSPreload;
            internal set => SslTlsSettings.HSTSPreload = value;
        }
        #endregion

        #region ADMIN ENGINE USER PORTAL - FIELDS
        /// <summary>
        /// The user-portal properties forward to UserPortalSettings, which owns the list and string
        /// values they return.
        /// </summary>
        public bool EnableUserPortal
        {
            get => UserPortalSettings.EnableUserPortal;
            internal set => UserPortalSettings.EnableUserPortal = value;
        }

        public uint UserPortalPort
        {
            get => UserPortalSettings.UserPortalPort;
            internal set => UserPortalSettings.UserPortalPort = value;
        }

        public LaunchMethod LaunchMethod
        {
            get => UserPortalSettings.LaunchMethod;
            internal set => UserPortalSettings.LaunchMethod = value;
        }

        public bool AllowLaunchMethod
        {
            get => UserPortalSettings.AllowLaunchMethod;
            internal set => UserPortalSettings.AllowLaunchMethod = value;
        }

        public bool AllowAppsInNewTab
        {
            get => UserPortalSettings.AllowAppsInNewTab;
            internal set => UserPortalSettings.AllowAppsInNewTab = value;
        }

        public bool UsePreWin2000LoginFormat
        {
            get => UserPortalSettings.UsePreWin2000LoginFormat;
            internal set => UserPortalSettings.UsePreWin2000LoginFormat = value;
        }

        public bool AllowEmbed
        {
            get => UserPortalSettings.AllowEmbed;
            internal set => UserPortalSettings.AllowEmbed = value;
        }

        public bool UseAutoKeyboardDetect
        {
            get => UserPortalSettings.UseAutoKeyboardDetect;
            internal set => UserPortalSettings.UseAutoKeyboardDetect = value;
        }

        public FileTransferControlMode FileTransferMode
        {
            get => UserPortalSettings.FileTransferMode;
            internal set => UserPortalSettings.FileTransferMode = value;
        }

        public ClipboardDirections ClipboardDirection
        {
            get => UserPortalSettings.ClipboardDirection;
            internal set => UserPortalSettings.ClipboardDirection = value;
        }

        public bool AllowCORS
        {
            get => UserPortalSettings.AllowCORS;
            internal set => UserPortalSettings.AllowCORS = value;
        }

        public uint BrowserCacheTimeInMonths
        {
            get => UserPortalSettings.BrowserCacheTimeInMonths;
            internal set => UserPortalSettings.BrowserCacheTimeInMonths = value;
        }

        /// <summary>
        /// The getter returns the sub-object's own List instance, not a copy. A caller that adds or
        /// removes items changes the stored settings directly.
        /// </summary>
        public List<string> AllowedDomainsForCORS
        {
            get => UserPortalSettings.AllowedDomainsForCORS;
            internal set => UserPortalSettings.AllowedDomainsForCORS = value;
        }

        public bool UseClientIPDetectionService
        {
            get => UserPortalSettings.UseClientIPDetectionService;
            internal set => UserPortalSettings.UseClientIPDetectionService = value;
        }

        public string ClientIPPDetectionServiceURL
        {
            get => UserPortalSettings.ClientIPPDetectionServiceURL;
            internal set => UserPortalSettings.ClientIPPDetectionServiceURL = value;
        }

        public DetectClientMode DetectClientMode
        {
            get => UserPortalSettings.DetectClientMode;
            internal set => UserPortalSettings.DetectClientMode = value;
        }

        public uint ClientDetectionTimeout
        {
            get => UserPortalSettings.ClientDetectionTimeout;
            internal set => UserPortalSettings.ClientDetectionTimeout = value;
        }

        public bool EnableAlternateNLBHost
        {
            get => UserPortalSettings.EnableAlternateNLBHost;
            internal set => UserPortalSettings.EnableAlternateNLBHost = value;
        }

        public string AlternateNLBHost
        {
            get => UserPortalSettings.AlternateNLBHost;
            internal set => UserPortalSettings.AlternateNLBHost = value;
        }

        public bool EnableAlternateNLBPort
        {
            get => UserPortalSettings.EnableAlternateNLBPort;
            internal set => UserPortalSettings.EnableAlternateNLBPort = value;
        }

        public uint AlternateNLBPort
        {
            get => UserPortalSettings.AlternateNLBPort;
            internal set => UserPortalSettings.AlternateNLBPort = value;
        }
        #endregion

        #region ADMIN ENGINE WYSE - FIELDS
        /// <summary>
        /// The Wyse and security properties below follow the same forwarding pattern, each pointing
        /// to its own sub-object.
        /// </summary>
        public bool EnableWyseSupport
        {
            get => WyseSettings.EnableWyseSupport;
            internal set => WyseSettings.EnableWyseSupport = value;
        }

        public bool DisableWyseCertWarn
        {
            get => WyseSettings.DisableWyseCertWarn;
            internal set => WyseSettings.DisableWyseCertWarn = value;
        }
        #endregion

        #region ADMIN ENGINE SECURITY MODE - FIELDS
        public GatewaySecurityMode SecurityMode
        {
            get => SecuritySettings.SecurityMode;
            internal set => SecuritySettings.SecurityMode = value;
        }
        /// <summary>
        /// Like AllowedDomainsForCORS, these list getters return the stored List references held by
        /// SecuritySettings.
        /// </summary>
        public List<string> MACAllowExcept
        {
            get => SecuritySettings.MACAllowExcept;
            internal set => SecuritySettings.MACAllowExcept = value;
        }
        public List<string> MACAllowOnly
        {
            get => SecuritySettings.MACAllowOnly;
            internal set => SecuritySettings.MACAllowOnly = value;
        }
        public bool BlockAccessStandardRASSessions
        {
            get => SecuritySettings.BlockAccessStandardRASSessions;
            internal set => SecuritySettings.BlockAccessStandardRASSessions = value;
        }

        public bool BlockAccessUserPortal
        {
            get => SecuritySettings.BlockAccessUserPortal;
            internal set => SecuritySettings.BlockAccessUserPortal = value;
        }
        public bool BlockAccessSessionLaunchWebAPI
        {
            get => SecuritySettings.BlockAccessSessionLaunchWebAPI;
            internal set => SecuritySettings.BlockAccessSessionLaunchWebAPI = value;
        }
        public bool BlockAccessSessionLaunchCBAPI
        {
            get => SecuritySettings.BlockAccessSessionLaunchCBAPI;
            internal set => SecuritySettings.BlockAccessSessionLaunchCBAPI = value;
        }
        public bool BlockAccessDeprecatedWebAPI
        {
            get => SecuritySettings.BlockAccessDeprecatedWebAPI;
            internal set => SecuritySettings.BlockAccessDeprecatedWebAPI = value;
        }

        public string WebAPISecret
        {
            get => SecuritySettings.WebAPISecret;
            internal set => SecuritySettings.WebAPISecret = value;
        }
        #endregion

        #region ADMIN ENGINE WEB SETTINGS - FIELDS
        /// <summary>
        /// The web properties forward to WebSettings, which is serialized last in Serialize.
        /// </summary>
        public string WebRequestsURL
        {
            get => WebSettings.WebRequestsURL;
            internal set => WebSettings.WebRequestsURL = value;
        }

        public string WebCookie
        {
            get => WebSettings.WebCookie;
            internal set => WebSettings.WebCookie = value;
        }

        public bool UseSecureWebCookie
        {
            get => WebSettings.UseSecureWebCookie;
            internal set => WebSettings.UseSecureWebCookie = value;
        }
        #endregion

        /// <summary>
        /// Every sub-object must exist before any property is read. Each forwarding getter
        /// dereferences its sub-object, so a missing assignment here would make that group's
        /// properties throw NullReferenceException.
        /// </summary>
        public GatewayDefaultSettings()
        {
            ModeSettings = new GatewayDefaultModeSettings();
            NetworkSettings = new GatewayDefaultNetworkSettings();
            SslTlsSettings = new GatewayDefaultSslTlsSettings();
            UserPortalSettings = new GatewayDefaultUserPortalSettings();
            WyseSettings = new GatewayDefaultWyseSettings();
            SecuritySettings = new GatewayDefaultSecuritySettings();
            WebSettings = new GatewayDefaultWebSettings();
        }

        /// <summary>
        /// The GetDef accessors return the live sub-objects, not copies. Calling CopyFrom on a
        /// returned object therefore writes straight into this settings object.
        /// </summary>
        internal GatewayDefaultModeSettings GetDefModeSettings() => ModeSettings;

        internal GatewayDefaultNetworkSettings GetDefNetworkSettings() => NetworkSettings;

        internal GatewayDefaultSslTlsSettings GetDefSslTlsSettings() => SslTlsSettings;

        internal GatewayDefaultUserPortalSettings GetDefUserPortalSettings() => UserPortalSettings;

        internal GatewayDefaultWyseSettings GetDefWyseSettings() => WyseSettings;
        internal GatewayDefaultSecuritySettings GetDefSecuritySettings() => SecuritySettings;

        internal GatewayDefaultWebSettings GetDefWebSettings() => WebSettings;

        /// <summary>
        /// Returns a fixed type code that is the same for every instance, regardless of the
        /// settings' values.
        /// </summary>
        internal override uint GetDefaultType() => 42;
        
        internal override string GetObjectTableDesc() => "RAS Secure Gateway Default Settings";

        /// <summary>
        /// With bLoad true, each sub-object replaces its values from keys under parentNode; with
        /// bLoad false, each writes its values there. All seven share one parent node, so their key
        /// names must not clash. The SSL/TLS cipher rebuild runs inside its own Serialize, after
        /// its other values are loaded.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            ModeSettings.Serialize(bLoad, ref parentNode);
            NetworkSettings.Serialize(bLoad, ref parentNode);
            SslTlsSettings.Serialize(bLoad, ref parentNode);
            UserPortalSettings.Serialize(bLoad, ref parentNode);
            WyseSettings.Serialize(bLoad, ref parentNode);
            SecuritySettings.Serialize(bLoad, ref parentNode);
            WebSettings.Serialize(bLoad, ref parentNode);
        }

        /// <summary>
        /// Returns whatever the SSL/TLS sub-object returns: false when the strength is outside the
        /// four named values, or when High produces an empty string.
        /// </summary>
        internal bool SetCipherStr(string customCipher) => SslTlsSettings.SetCipherStr(customCipher);
    }

    #region RGS ADMIN ENGINE OUTPUT - MODE CONFIGURATION
    /// <summary>
    /// The values are explicit, 0 through 3, and are saved under the "ProxyMode" key. Renumbering
    /// them would change how existing saved data loads.
    /// </summary>
    public enum GatewayMode
    {
        [Description("Normal Mode")]
        Normal = 0,
        [Description("Acts as a Proxy")]
        ActAsProxy = 1,
        [Description("HTTP Forwarding Mode")]
        HttpForwarding = 2,
        [Description("Reverse Proxy with NLB Mode")]
        ReversProxyWithNLB = 3,
    }

    public class GatewayDefaultModeSettings : RASBaseGenericObj
    {
        public GatewayMode Mode { get; internal set; }

        public bool NormalModeForwarding { get; internal set; }

        public string ForwardGatewayServers { get; internal set; }

        [LegacyName("PreferredBrokerId", APIVersion.v4)]
        public uint PreferredConnectionBrokerId { get; internal set; }

        public string ForwardHttpServers { get; internal set; }

        internal override string GetObjectTableDesc() => "RAS Secure Mode Settings";

        /// <summary>
        /// Each RASSerialize.Property call receives the current value and returns the value to
        /// keep, which is why every line assigns back. The string argument is the XML key, and it
        /// can differ from the property name, for example Mode uses "ProxyMode" and
        /// PreferredConnectionBrokerId uses "PrefPAIDOverride". Renaming a key stops existing data
        /// from loading into that property.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Mode = RASSerialize.Property<GatewayMode>(Mode, bLoad, ref parentNode, "ProxyMode", true);
            NormalModeForwarding = RASSerialize.Property<bool>(NormalModeForwarding, bLoad, ref parentNode, "NormalModeForwarding", true);
            ForwardGatewayServers = RASSerialize.Property<string>(ForwardGatewayServers, bLoad, ref parentNode, "CGW_FGWs", true);
            PreferredConnectionBrokerId = RASSerialize.Property<uint>(PreferredConnectionBrokerId, bLoad, ref parentNode, "PrefPAIDOverride", true);
            ForwardHttpServers = RASSerialize.Property<string>(ForwardHttpServers, bLoad, ref parentNode, "CGW_HTTPs", true);
        }

        /// <summary>
        /// A null source returns early and leaves every current value unchanged. Otherwise all five
        /// values are overwritten.
        /// </summary>
        public void CopyFrom(GatewayDefaultModeSettings other)
        {
            if (other == null) return;

            Mode = other.Mode;
            NormalModeForwarding = other.NormalModeForwarding;
            ForwardGatewayServers = other.ForwardGatewayServers;
            PreferredConnectionBrokerId = other.PreferredConnectionBrokerId;
            ForwardHttpServers = other.ForwardHttpServers;
        }
    }
    #endregion

    #region RGS ADMIN ENGINE OUTPUT - NETWORK CONFIGURATION
    public class GatewayDefaultNetworkSettings : RASBaseGenericObj
    {
        public bool EnableGatewayPort { get; internal set; }

        public uint GatewayPort { get; internal set; }

        public bool OnlyAllowAcmeHttp { get; internal set; }

        public bool EnableRDP { get; internal set; }

        public uint RDPPort { get; internal set; }

        public bool Broadcast { get; internal set; }

        public bool EnableRDPUDP { get; internal set; }

        public bool EnableDeviceManagerPort { get; internal set; }

        public bool DOSPro { get; internal set; }

        internal override string GetObjectTableDesc() => "RAS Secure Gateway Network Settings";

        /// <summary>
        /// Same load-or-save pattern as the mode settings, with keys such as "UseGW" for
        /// EnableGatewayPort and "ProxyPort" for GatewayPort. Each assignment keeps the returned
        /// value.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            EnableGatewayPort = RASSerialize.Property<bool>(EnableGatewayPort, bLoad, ref parentNode, "UseGW", true);
            GatewayPort = RASSerialize.Property<uint>(GatewayPort, bLoad, ref parentNode, "ProxyPort", true);
            OnlyAllowAcmeHttp = RASSerialize.Property<bool>(OnlyAllowAcmeHttp, bLoad, ref parentNode, "OnlyAllowAcmeHttp", true);
            EnableRDP = RASSerialize.Property<bool>(EnableRDP, bLoad, ref parentNode, "UseRDP", true);
            RDPPort = RASSerialize.Property<uint>(RDPPort, bLoad, ref parentNode, "RDPPort", true);
            Broadcast = RASSerialize.Property<bool>(Broadcast, bLoad, ref parentNode, "Broadcast", true);
            EnableRDPUDP = RASSerialize.Property<bool>(EnableRDPUDP, bLoad, ref parentNode, "RDPUDP", true);
            EnableDeviceManagerPort = RASSerialize.Property<bool>(EnableDeviceManagerPort, bLoad, ref parentNode, "UseCMP", true);
            DOSPro = RASSerialize.Property<bool>(DOSPro, bLoad, ref parentNode, "DOSPro", true);
        }

        /// <summary>
        /// A null source is ignored. Otherwise all nine network values are copied field by field.
        /// </summary>
        public void CopyFrom(GatewayDefaultNetworkSettings other)
        {
            if (other == null) return;

            EnableGatewayPort = other.EnableGatewayPort;
            GatewayPort = other.GatewayPort;
            OnlyAllowAcmeHttp = other.OnlyAllowAcmeHttp;
            EnableRDP = other.EnableRDP;
            RDPPort = other.RDPPort;
            Broadcast = other.Broadcast;
            EnableRDPUDP = other.EnableRDPUDP;
            EnableDeviceManagerPort = other.EnableDeviceManagerPort;
            DOSPro = other.DOSPro;
        }
    }
    #endregion

    #region RGS ADMIN ENGINE OUTPUT - SSL/TLS CONFIGURATION
    /// <summary>
    /// The values are implicit, so Low is 0, Medium 1, High 2 and Custom 3. SetCipherStr handles
    /// exactly these four names; any other numeric value cast to this type makes it return false.
    /// </summary>
    public enum CipherStrength
    {
        Low,
        Medium,
        High,
        Custom
    }

    public class GatewayDefaultSslTlsSettings : RASBaseGenericObj
    {
        public bool EnableSSL { get; internal set; }

        public uint SSLPort { get; internal set; }

        public AcceptedSSLVersion MinSSLVersion { get; internal set;}

        public CipherStrength CipherStrength { get; internal set; }

        public string Cipher { get; internal set; }

        public bool CipherPreference { get; internal set; }

        /// <summary>
        /// Unlike the other properties of this class, CertificateId has a public setter, so code
        /// outside the assembly can change it directly.
        /// </summary>
        public uint CertificateId { get; set; }

        /// <summary>
        /// (Strict Transport Security) 
        /// This defines if the client should be instructed to set HTTP Strict Transport Security for an increased security level
        /// </summary>
        public bool EnableHSTS { get; internal set; }

        public uint HSTSMaxAge { get; internal set; }

        public bool HSTSIncludeSubdomains { get; internal set; }

        public bool HSTSPreload { get; internal set; }

        internal override string GetObjectTableDesc() => "RAS Secure Gateway SSL/TLS Settings";

        /// <summary>
        /// CipherStrength, MinSSLVersion and Cipher are all loaded before the final cipher step,
        /// because SetCipherStr reads the first two and may keep the third.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            EnableSSL = RASSerialize.Property<bool>(EnableSSL, bLoad, ref parentNode, "UseSSL", true);
            SSLPort = RASSerialize.Property<uint>(SSLPort, bLoad, ref parentNode, "SSLPort", true);
            MinSSLVersion = RASSerialize.Property<AcceptedSSLVersion>(MinSSLVersion, bLoad, ref parentNode, "MinSSLVer", true);
            CipherStrength = RASSerialize.Property<CipherStrength>(CipherStrength, bLoad, ref parentNode, "SSLStrong", true);
            Cipher = RASSerialize.Property<string>(Cipher, bLoad, ref parentNode, "StrongStr", true);
            CipherPreference = RASSerialize.Property<bool>(CipherPreference, bLoad, ref parentNode, "PreferServerCipher", true);
            CertificateId = RASSerialize.Property<uint>(CertificateId, bLoad, ref parentNode, "CertificateID", true);
            EnableHSTS = RASSerialize.Property<bool>(EnableHSTS, bLoad, ref parentNode, "HSTSEnabled", true);
            HSTSMaxAge = RASSerialize.Property<uint>(HSTSMaxAge, bLoad, ref parentNode, "HSTSMaxAge", true);
            HSTSIncludeSubdomains = RASSerialize.Property<bool>(HSTSIncludeSubdomains, bLoad, ref parentNode, "HSTSSubdomains", true);
            HSTSPreload = RASSerialize.Property<bool>(HSTSPreload, bLoad, ref parentNode, "HSTSPreload", true);

            // The cipher is rebuilt only on load, and the boolean result is discarded. For
            // example, if CipherStrength loads as Medium, the string read from "StrongStr" is
            // replaced by the Medium preset. If it loads as Custom, the loaded string is passed
            // back in and kept. Saving never calls this, so it writes the current Cipher as it is.
            if (bLoad)
                SetCipherStr(Cipher);
        }

        /// <summary>
        /// The result depends on the current CipherStrength and MinSSLVersion, so set those before
        /// calling. Custom stores the argument as given. Low and Medium ignore the argument and use
        /// fixed presets. High asks ProcessHelpers for a string based on MinSSLVersion. True means
        /// Cipher now holds the value for that strength.
        /// </summary>
        internal bool SetCipherStr(string customCipher)
        {
            if (CipherStrength == CipherStrength.Custom)
            {
                Cipher = customCipher; // Empty strings are valid with the 'CustomCipher' setting
                                // (OpenSSL treats an empty string as 'no cipher suites to use', which effectively disables SSL Ciphers on the server
            } 
            else
            {
                // Only Low, Medium and High reach this switch, because Custom was handled above.
                // The default branch therefore covers only values outside the enum, and it returns
                // false with Cipher untouched.
                switch (CipherStrength)
                {
                    case CipherStrength.Low:
                        Cipher = "ALL:!aNULL:!eNULL";
                        break;
                    case CipherStrength.Medium:
                        Cipher = "ALL:!aNULL:!ADH:!eNULL:!LOW:!EXP:RC4+RSA:+HIGH:+MEDIUM";
                        break;
                    case CipherStrength.High:
                        // Cipher is assigned before the check. If GetHighCipherStr returns null or
                        // empty, Cipher stays null or empty and the method returns false. Nothing
                        // restores the previous string.
                        Cipher = ProcessHelpers.GetHighCipherStr(MinSSLVersion);
                        if (string.IsNullOrEmpty(Cipher)) return false;
                        break;
                    default:
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Cipher is copied as stored, without calling SetCipherStr. The copy keeps the source's
        /// string even if it does not match the copied CipherStrength and MinSSLVersion.
        /// </summary>
        public void CopyFrom(GatewayDefaultSslTlsSettings other)
        {
            if (other == null) return;

            EnableSSL = other.EnableSSL;
            SSLPort = other.SSLPort;
            MinSSLVersion = other.MinSSLVersion;
            CipherStrength = other.CipherStrength;
            CipherPreference = other.CipherPreference;
            Cipher = other.Cipher;
            CertificateId = other.CertificateId;
            EnableHSTS = other.EnableHSTS;
            HSTSMaxAge = other.HSTSMaxAge;
            HSTSIncludeSubdomains = other.HSTSIncludeSubdomains;
            HSTSPreload = other.HSTSPreload;
        }
    }
    #endregion

    #region RGS ADMIN ENGINE OUTPUT - USER PORTAL CONFIGURATION
    /// <summary>
    /// The values are implicit, 0 through 2, and are saved under the "LaunchMethod" key, so their
    /// order must stay fixed for existing data.
    /// </summary>
    public enum LaunchMethod
    {
        [Description("Launch Session in Browser")]
        LaunchSessionInBrowser,
        [Description("Launch Session using .rdp File")]
        LaunchWithRdpFile,
        [Description("Always Launch in Browser")]
        AlwaysLaunchInBrowser
    }

    public class GatewayDefaultUserPortalSettings : RASBaseGenericObj
    {
        public bool EnableUserPortal { get; internal set; }

        public uint UserPortalPort { get; internal set; }

        public LaunchMethod LaunchMethod { get; internal set; }

        public bool AllowLaunchMethod { get; internal set; }

        public bool AllowAppsInNewTab { get; internal set; }

        public bool UsePreWin2000LoginFormat { get; internal set; }

        public bool AllowEmbed { get; internal set; }

        public bool UseAutoKeyboardDetect { get; internal set; }

        public FileTransferControlMode FileTransferMode { get; internal set; }

        public ClipboardDirections ClipboardDirection { get; internal set; }

        public bool EnableAlternateNLBHost { get; internal set; }

        public string AlternateNLBHost { get; internal set; }

        public bool EnableAlternateNLBPort { get; internal set; }

        public uint AlternateNLBPort { get; internal set; }

        public bool AllowCORS { get; internal set; }

        public List<string> AllowedDomainsForCORS { get; internal set; }

        public uint BrowserCacheTimeInMonths { get; internal set; }

        public bool UseClientIPDetectionService { get; internal set; }

        public string ClientIPPDetectionServiceURL { get; internal set; }

        public DetectClientMode DetectClientMode { get; internal set; }

        public uint ClientDetectionTimeout { get; internal set; }

        /// <summary>
        /// The CORS list starts empty, not null, so a freshly built object passes a real list to
        /// RASSerialize.CSVList when it is saved.
        /// </summary>
        public GatewayDefaultUserPortalSettings()
        {
            this.AllowedDomainsForCORS = new List<string>();
        }

        internal override string GetObjectTableDesc() => "Secure Gateway User Portal Settings";

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Several keys differ from the property names, for example EnableUserPortal uses
            // "UseHTML5" and UserPortalPort uses "HTML5Port". The keys must stay as they are for
            // saved data to load.
            EnableUserPortal = RASSerialize.Property<bool>(EnableUserPortal, bLoad, ref parentNode, "UseHTML5", true);
            UserPortalPort = RASSerialize.Property<uint>(UserPortalPort, bLoad, ref parentNode, "HTML5Port", true);
            LaunchMethod = RASSerialize.Property<LaunchMethod>(LaunchMethod, bLoad, ref parentNode, "LaunchMethod", true);
            AllowLaunchMethod = RASSerialize.Property<bool>(AllowLaunchMethod, bLoad, ref parentNode, "AllowlaunchMethod", true);
            AllowAppsInNewTab = RASSerialize.Property<bool>(AllowAppsInNewTab, bLoad, ref parentNode, "AllowAppsInNewTab", true);
            UsePreWin2000LoginFormat = RASSerialize.Property<bool>(UsePreWin2000LoginFormat, bLoad, ref parentNode, "Pre2000Cred", true);
            AllowEmbed = RASSerialize.Property<bool>(AllowEmbed, bLoad, ref parentNode, "AllowEmbed", true);
            ClipboardDirection = RASSerialize.Property<ClipboardDirections>(ClipboardDirection, bLoad, ref parentNode, "ClipboardDirection", true);
            FileTransferMode = RASSerialize.Property<FileTransferControlMode>(FileTransferMode, bLoad, ref parentNode, "FTDirection", true);
            UseAutoKeyboardDetect = RASSerialize.Property<bool>(UseAutoKeyboardDetect, bLoad, ref parentNode, "UseAutoKeyboardDetect", true);
            EnableAlternateNLBHost = RASSerialize.Property<bool>(EnableAlternateNLBHost, bLoad, ref parentNode, "UseAlternateNLBHost", true);
            AlternateNLBHost = RASSerialize.Property<string>(AlternateNLBHost, bLoad, ref parentNode, "AlternateNLBHost", true);
            EnableAlternateNLBPort = RASSerialize.Property<bool>(EnableAlternateNLBPort, bLoad, ref parentNode, "UseAlternateNLBPort", true);
            AlternateNLBPort = RASSerialize.Property<uint>(AlternateNLBPort, bLoad, ref parentNode, "AlternateNLBPort", true);
            AllowCORS = RASSerialize.Property<bool>(AllowCORS, bLoad, ref parentNode, "AllowCORS", true);
            // The domain list goes through CSVList instead of Property. It is stored under one
            // "CORSDomain" key using ';' as the separator, so a list of "a.example" and
            // "b.example" is held as a single ';'-separated value.
            AllowedDomainsForCORS = RASSerialize.CSVList(AllowedDomainsForCORS, bLoad, ref parentNode, "CORSDomain", ';');
            BrowserCacheTimeInMonths = RASSerialize.Property<uint>(BrowserCacheTimeInMonths, bLoad, ref parentNode, "BrowserCacheTime", true);
            UseClientIPDetectionService = RASSerialize.Property<bool>(UseClientIPDetectionService, bLoad, ref parentNode, "UseClientIPDetectSvc", true);
            ClientIPPDetectionServiceURL = RASSerialize.Property<string>(ClientIPPDetectionServiceURL, bLoad, ref parentNode, "ClientIPDetectSvcURL", true);
            DetectClientMode = RASSerialize.Property<DetectClientMode>(DetectClientMode, bLoad, ref parentNode, "ParallelsClientDetectMode", true);
            ClientDetectionTimeout = RASSerialize.Property<uint>(ClientDetectionTimeout, bLoad, ref parentNode, "ParallelsClientCommTimeout", true);
        }

        /// <summary>
        /// A null source returns early. Otherwise every user-portal value is copied in turn.
        /// </summary>
        public void CopyFrom(GatewayDefaultUserPortalSettings other)
        {
            if (other == null) return;

            EnableUserPortal = other.EnableUserPortal;
            UserPortalPort = other.UserPortalPort;
            LaunchMethod = other.LaunchMethod;
            AllowLaunchMethod = other.AllowLaunchMethod;
            AllowAppsInNewTab = other.AllowAppsInNewTab;
            UsePreWin2000LoginFormat = other.UsePreWin2000LoginFormat;
            AllowEmbed = other.AllowEmbed;
            ClipboardDirection = other.ClipboardDirection;
            FileTransferMode = other.FileTransferMode;
            UseAutoKeyboardDetect = other.UseAutoKeyboardDetect;
            EnableAlternateNLBHost = other.EnableAlternateNLBHost;
            AlternateNLBHost = other.AlternateNLBHost;
            EnableAlternateNLBPort = other.EnableAlternateNLBPort;
            AlternateNLBPort = other.AlternateNLBPort;
            AllowCORS = other.AllowCORS;
            // Only the List reference is copied. Afterwards both objects share one list, so adding
            // a domain through either one shows up in both.
            AllowedDomainsForCORS = other.AllowedDomainsForCORS;
            BrowserCacheTimeInMonths = other.BrowserCacheTimeInMonths;
            UseClientIPDetectionService = other.UseClientIPDetectionService;
            ClientIPPDetectionServiceURL = other.ClientIPPDetectionServiceURL;
            DetectClientMode = other.DetectClientMode;
            ClientDetectionTimeout = other.ClientDetectionTimeout;
        }
    }
    #endregion

    #region RGS ADMIN ENGINE OUTPUT - WYSE CONFIGURATION
    /// <summary>
    /// Holds the two Wyse values. It follows the same serialize and copy pattern as the other
    /// sub-objects.
    /// </summary>
    public class GatewayDefaultWyseSettings : RASBaseGenericObj
    {
        public bool EnableWyseSupport { get; internal set; }

        public bool DisableWyseCertWarn { get; internal set; }

        internal override string GetObjectTableDesc() => "Secure Gateway Wyse Settings";

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Keys "SupportWyse" and "WyseNoWarn" map to EnableWyseSupport and
            // DisableWyseCertWarn. Each call returns the value to keep, which is assigned back.
            EnableWyseSupport = RASSerialize.Property<bool>(EnableWyseSupport, bLoad, ref parentNode, "SupportWyse", true);
            DisableWyseCertWarn = RASSerialize.Property<bool>(DisableWyseCertWarn, bLoad, ref parentNode, "WyseNoWarn", true);
        }

        /// <summary>
        /// A null source is ignored. Otherwise both flags are copied.
        /// </summary>
        public void CopyFrom(GatewayDefaultWyseSettings other)
        {
            if (other == null) return;

            EnableWyseSupport = other.EnableWyseSupport;
            DisableWyseCertWarn = other.DisableWyseCertWarn;
        }
    }
    #endregion
}
