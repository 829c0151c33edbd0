/*
 * Holds the gateway settings as compile-time constants. String constants name the keys under which
 * gateway entries and their settings are stored. Most keys are followed by a constant of matching
 * type that gives the key's default, and integer constants list the values an enumerated setting
 * can take or the bounds of a numeric one. Nothing here runs. Callers look up stored settings by
 * these strings, so changing a key string changes which stored entry is found. Because every
 * member is const, C# copies the values into calling assemblies at compile time, so another
 * assembly sees a changed value only after it is rebuilt.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class GatewayConsts
    {
        public const string P_K_GATEWAYS = "GW"; // look here for GW entries
        public const string P_K_GATEWAY_SETTINGS = "GWSets"; // look here for GW Settings

        /// <summary>
        /// All seven InheritGW_ flags in this group default to true, so a gateway with no stored
        /// entry for one of them gets the true value.
        /// </summary>
        public const string P_E_GW_INHERIT_MODE = "InheritGW_Mode";
        public const bool P_D_GW_INHERIT_MODE = true;

        public const string P_E_GW_INHERIT_NETWORK = "InheritGW_Network";
        public const bool P_D_GW_INHERIT_NETWORK = true;

        public const string P_E_GW_INHERIT_SSL_TLS = "InheritGW_SSL_TLS";
        public const bool P_D_GW_INHERIT_SSL_TLS = true;

        public const string P_E_GW_INHERIT_HTML = "InheritGW_HTML";
        public const bool P_D_GW_INHERIT_HTML = true;

        public const string P_E_GW_INHERIT_WYSE = "InheritGW_Wyse";
        public const bool P_D_GW_INHERIT_WYSE = true;

        public const string P_E_GW_INHERIT_SECURITY = "InheritGW_Security";
        public const bool P_D_GW_INHERIT_SECURITY = true;

        public const string P_E_GW_INHERIT_WEBREQUESTS = "InheritGW_WebRequests";
        public const bool P_D_GW_INHERIT_WEBREQUESTS = true;

        /// <summary>
        /// Same string as GenericConsts.P_E_SERVER, so code using either constant reads and writes
        /// the same stored entry.
        /// </summary>
        public const string P_E_GW_SERVERNAME = "Server";
        public const string P_E_GW_DESCRIPTION = "Desc";
        /// <summary>
        /// This gateway default is false, while GenericConsts.P_D_ENABLED is true. Which class a
        /// caller takes its default from therefore decides whether a new item starts enabled.
        /// </summary>
        public const bool P_D_GW_ENABLED = false;

        public const string P_E_GW_IPVERSION = "IPVer";
        public const int P_E_GW_V_IPv4 = 0;
        /// <summary>
        /// The default is IPv4, stored as 0, which is the same number as GenericConsts.IP_V_4.
        /// </summary>
        public const int P_D_GW_IPVERSION = P_E_GW_V_IPv4;

        public const string P_E_GW_RAN_ID = "RanID";
        /// <summary>
        /// -1 is the default gateway ID, the same value as GenericConsts.P_D_ID_MINUS1, and it lies
        /// outside the non-negative range.
        /// </summary>
        public const int P_D_GW_ID = -1;
        
        public const string P_E_GW_SETTINGS_VERSION = "SettingVer";
        public const int P_D_GW_SETTINGS_VERSION = 1;

        public const string P_E_CGW_GWIPS = "CGW_IPs";

        public const string P_E_GW_FORWARD_ID = "FwGWID";
        public const int P_V_GW_FORWARD_ID_NONE = -1;
        /// <summary>
        /// The "none" value, -1, is also the default, so a gateway with no stored forward ID reads
        /// as having no forward gateway.
        /// </summary>
        public const int P_D_GW_FORWARD_ID = P_V_GW_FORWARD_ID_NONE;

        public const string P_E_GW_SSLSETTINGSMONITOR = "SSLSettMonitor";
        public const bool P_D_GW_SSLSETTINGSMONITOR = false;

        public const string P_E_GW_DENIEDNPDFLIST = "DeniedNPDFList";
        public const string P_E_GW_ALLOWEDNPDFLIST = "AllowedNPDFList";

        /// <summary>
        /// Unlike its neighbours this is a value to compare against, not a key name. A match must
        /// include the percent signs and the upper-case letters exactly.
        /// </summary>
        public const string P_E_GW_DISABLEDWEBREQUEST = "%DISABLE%";

        public const string P_E_GW_USE_ALTERNATE_NLB_HOST = "UseAlternateNLBHost";
        public const bool P_D_GW_USE_ALTERNATE_NLB_HOST = false;

        public const string P_E_GW_ALTERNATE_NLB_HOST = "AlternateNLBHost";
        public const string P_D_GW_ALTERNATE_NLB_HOST = "";

        public const string P_E_GW_ALLOWLASTSECURITYPATCHESONLY = "LastSecPatchOnly";

        public const string P_E_SITEPUBLICKEY = "SitePubKey";
        public const string P_E_FARMPUBLICKEY = "FarmPubKey";

        public const string P_K_SECURITYLEVEL = "SecurityLevel";

        public const bool P_D_USEHTML5 = false;
        public const string P_E_USERDP = "UseRDP";
        public const bool P_D_USERDP = false;

        public const string P_E_USE_ALTERNATE_NLB_PORT = "UseAlternateNLBPort";
        public const bool P_D_USE_ALTERNATE_NLB_PORT = false;

        public const string P_E_WEBREQUESTS_URL = "WebRequestsURL";
        /// <summary>
        /// Holds the literal token %hostname% rather than a concrete host, so the string is a
        /// template and not a usable address as it stands.
        /// </summary>
        public const string P_V_WEBREQUESTS_URL_HOST = "https://%hostname%/";

        public const string P_E_WEB_COOKIE = "WebCookie";
        public const string P_D_WEB_COOKIE = "ASP.NET_SessionId";

        public const string P_E_SECURE_WEB_COOKIE = "SecureWebCookie";
        public const bool P_D_SECURE_WEB_COOKIE = false;

        public const string P_E_USECM = "UseCMP";
        public const bool P_D_USECM = true;

        public const string P_E_ONLYALLOWHTTPACME = "OnlyAllowAcmeHttp";
        public const bool P_D_ONLYALLOWHTTPACME = false;

        public const string P_E_USEGW = "UseGW";
        public const bool P_D_USEGW = true;

        public const string P_E_USESSL = "UseSSL";
        public const bool P_D_USESSL = false;

        public const string P_E_USEHTML5 = "UseHTML5";
        // We can't predict the login screen cause it can be customized and because of that we can't hook it.
        // scenario HTML5 only would be impossible if default login screen is used.

        public const string P_E_FIPSMODE = "FIPSMode";
        public const int P_V_FIPSMODE_DISABLED = 0;
        public const int P_V_FIPSMODE_ENABLED = 1;
        public const int P_V_FIPSMODE_ENFORCED = 2;
        /// <summary>
        /// The three FIPS modes are 0, 1 and 2, and the default is 0 (disabled).
        /// </summary>
        public const int P_D_FIPSMODE = P_V_FIPSMODE_DISABLED;

        public const string P_E_BROADCAST = "Broadcast";
        public const bool P_D_BROADCAST = true;

        public const string P_E_ENABLE_RDPONUDP = "RDPUDP";
        public const bool P_D_ENABLE_RDPONUDP = true;

        public const string P_E_USERDPDOSPRO = "DOSPro";
        public const bool P_D_USERDPDOSPRO = true;

        public const string P_E_PROXYMODE = "ProxyMode";
        /// <summary>
        /// -1 lies outside the two stored modes, normal 0 and forward 1, and the default is normal.
        /// </summary>
        public const int P_V_PROXYMODE_UNKNOWN = -1;
        public const int P_V_PROXYMODE_NORMAL = 0;
        public const int P_V_PROXYMODE_FORWARD = 1;
        public const int P_D_PROXYMODE = P_V_PROXYMODE_NORMAL;

        public const string P_E_NORMALMODE_FORWARDING = "NormalModeForwarding";
        public const bool P_D_NORMALMODE_FORWARDING_NO = false;
        /// <summary>
        /// The default is reached through the _NO constant, which is false.
        /// </summary>
        public const bool P_D_NORMALMODE_FORWARDING = P_D_NORMALMODE_FORWARDING_NO;

        public const string P_E_HTML5_ALLOWEMBEDDING = "AllowEmbed";
        public const bool P_D_HTML5_ALLOWEMBEDDING = false;

        /// <summary>
        /// These are declared highest first: HTML5 is 2, native is 1 and both is 0. The default
        /// launch method below is 0, both.
        /// </summary>
        public const int P_V_LAUNCHMETHOD_HTML5 = 2;
        public const int P_V_LAUNCHMETHOD_NATIVE = 1;
        public const int P_V_LAUNCHMETHOD_BOTH = 0;

        public const string P_E_HTML5_LAUNCHMETHOD = "LaunchMethod";
        public const int P_D_HTML5_LAUNCHMETHOD = P_V_LAUNCHMETHOD_BOTH;

        public const int P_V_CLIENTDETECTMODE_SIGNIN = 0;
        public const int P_V_CLIENTDETECTMODE_USERPROMPT = 1;
        public const string P_E_CLIENTDETECTMODE = "ParallelsClientDetectMode";
        /// <summary>
        /// The default is user prompt (1), not sign-in (0).
        /// </summary>
        public const int P_D_CLIENTDETECTMODE = P_V_CLIENTDETECTMODE_USERPROMPT;
        public const int P_V_MIN_CLIENTDETECTSETTS_TIMEOUT = 15;
        public const int P_V_MAX_CLIENTDETECTSETTS_TIMEOUT = 120;
        public const string P_E_CLIENTDETECTSETTS_TIMEOUT = "ParallelsClientCommTimeout";
        /// <summary>
        /// The default timeout equals the minimum, 15, so it sits at the lower edge of the 15 to
        /// 120 span.
        /// </summary>
        public const int P_D_CLIENTDETECTSETTS_TIMEOUT = P_V_MIN_CLIENTDETECTSETTS_TIMEOUT;

        public const string P_E_HTML5_ALLOW_USER_LAUNCHMETHOD = "AllowlaunchMethod";
        public const bool P_D_HTML5_ALLOW_USER_LAUNCHMETHOD = true;

        public const string P_E_HTML5_ALLOW_APPSINNEWTAB = "AllowAppsInNewTab";
        public const bool P_D_HTML5_ALLOW_APPSINNEWTAB = false;

        public const string P_E_HTML5_PRE2000CRED = "Pre2000Cred";
        public const bool P_D_HTML5_PRE2000CRED = true;

        public const string P_E_HSTS_ENABLED = "HSTSEnabled";
        public const bool P_D_HSTS_ENABLED = false;

        public const string P_E_HTML5_USE_AUTOKEYBRD_DETECT = "UseAutoKeyboardDetect";
        public const bool P_D_HTML5_USE_AUTOKEYBRD_DETECT = true;

        public const string P_E_HSTS_MAXAGE = "HSTSMaxAge";
        public const int P_V_HSTS_MIN_MAXAGE = 4;
        public const int P_V_HSTS_MAX_MAXAGE = 120;
        /// <summary>
        /// The default of 12 lies between the bounds 4 and 120.
        /// </summary>
        public const int P_D_HSTS_MAXAGE = 12;

        public const string P_E_HSTS_SUBDOMAINS = "HSTSSubdomains";
        public const bool P_D_HSTS_SUBDOMAINS = false;

        public const string P_E_HSTS_PRELOAD = "HSTSPreload";
        public const bool P_D_HSTS_PRELOAD = false;

        public const string P_E_HTML5_ALLOWCORS = "AllowCORS";
        public const bool P_D_HTML5_ALLOWCORS = false;

        public const string P_E_HTML5_BROWSERCACHETIME = "BrowserCacheTime";
        public const int P_D_HTML5_BROWSERCACHETIME = 12;

        public const string P_E_HTML5_CORSDOMAIN = "CORSDomain";

        public const string P_E_HTML5_USECLIENTIPDETECTSERVICE = "UseClientIPDetectSvc";
        public const bool P_D_HTML5_USECLIENTIPDETECTSERVICE = false;

        public const string P_E_HTML5_IPDETECTSERVICEURL = "ClientIPDetectSvcURL";
        public const string P_D_HTML5_IPDETECTSERVICEURL = "";

        public const string P_E_WYSE_NOCERT_WARNING = "WyseNoWarn";
        public const bool P_D_WYSE_NOCERT_WARNING = false;

        public const int P_V_SECURITY_ALLEXCEPT = 0;
        public const int P_V_SECURITY_ALLOWONLY = 1;
        public const string P_E_SECURITYMODE = "SecMode";
        /// <summary>
        /// All-except is 0 and is the default; allow-only is 1.
        /// </summary>
        public const int P_D_SECURITYMODE = P_V_SECURITY_ALLEXCEPT;

        public const string P_E_MACEXCEPT = "MACAllowExcept";
        public const string P_E_MACALLOW = "MACAllowOnly";

        public const string P_E_BLOCK_STANDARD_RAS = "BlockStandardRas";
        public const bool P_D_BLOCK_STANDARD_RAS = false;

        public const string P_E_BLOCK_USERPORTAL_SIGNIN = "BlockUserPortalSignIn";
        public const bool P_D_BLOCK_USERPORTAL_SIGNIN = false;

        public const string P_E_BLOCK_WEBAPI_SESSIONS = "BlockWebApiSessions";
        public const bool P_D_BLOCK_WEBAPI_SESSIONS = false;

        public const string P_E_BLOCK_CBAPI_SESSIONS = "BlockCBApiSessions";
        public const bool P_D_BLOCK_CBAPI_SESSIONS = false;

        public const string P_E_BLOCK_DEPRECATED_WEBAPI = "BlockDeprecatedWebAPI";
        public const bool P_D_BLOCK_DEPRECATED_WEBAPI = true;

        public const string P_E_WEBAPISECRET = "WebAPISecret";
        public const string P_D_WEBAPISECRET = "";
        /// <summary>
        /// An accepted secret length falls between 16 and 1024 characters.
        /// </summary>
        public const int MIN_WEBAPISECRET_LEN = 16;
        public const int MAX_WEBAPISECRET_LEN = 1024;

        public const string P_E_CGW_HTTPSERVERS = "CGW_HTTPs";
        /// <summary>
        /// The host:port default uses port 81, the same number as P_D_PROXYHTTPPORT.
        /// </summary>
        public const string P_D_CGW_HTTPSERVERS = "localhost:81";

        public const string P_E_CGW_PUBAGENTSERVERS = "CGW_PUBs";
        /// <summary>
        /// The host:port default uses port 20002, the same number as P_D_PROXYAPPPORT.
        /// </summary>
        public const string P_D_CGW_PUBAGENTSERVERS = "localhost:20002";

        public const int P_D_PROXYFORWARDPORT = 80;

        public const string P_E_CGW_FORWARDGWSERVERS = "CGW_FGWs";
        /// <summary>
        /// Defaults to an empty list of forward gateway servers.
        /// </summary>
        public const string P_D_CGW_FORWARDGWSERVERS = "";

        public const string P_E_GWBINDADDRESS = "GWBindAddress";
        public const string P_D_GWBINDADDRESS = "";

        public const string P_E_GWBINDADDRESS_V6 = "GWBindAddressV6";
        public const string P_D_GWBINDADDRESS_V6 = "";

        /// <summary>
        /// These angle-bracketed values are markers, not addresses. The IPv4 and IPv6
        /// slow-connection lists both default to &lt;NONE&gt;.
        /// </summary>
        public const string P_V_GWSLOWCONNECTIONS_ALL = "<ALL>";
        public const string P_V_GWSLOWCONNECTIONS_NONE = "<NONE>";
        public const string P_E_GWSLOWCONNECTIONS = "GWSlowConnIPs";
        public const string P_D_GWSLOWCONNECTIONS = P_V_GWSLOWCONNECTIONS_NONE;
        public const string P_E_GWSLOWCONNECTIONS_V6 = "GWSlowConnIPsV6";
        public const string P_D_GWSLOWCONNECTIONS_V6 = P_V_GWSLOWCONNECTIONS_NONE;

        public const string P_E_PROXYPORT = "ProxyPort";
        /// <summary>
        /// 80 is also the value of P_D_PROXYFORWARDPORT and P_D_HTTPPROXY_PORT.
        /// </summary>
        public const int P_D_PROXYPORT = 80;

        public const string P_E_SSLPORT = "SSLPort";
        public const int P_D_SSLPORT = 443;

        public const string P_E_HTML5PORT = "HTML5Port";
        public const int P_D_HTML5PORT = 20020;

        public const string P_E_ALTERNATENLBPORT = "AlternateNLBPort";
        public const int P_D_ALTERNATENLBPORT = 8443;

        public const string P_E_ALLOW_APPLST_HTML5 = "AllowAppLstHTML5";
        public const bool P_D_ALLOW_APPLST_HTML5 = true;

        public const string P_E_BUILD_APPLST_HTML5 = "BuildAppLstHTML5";
        public const int P_V_BUILD_APPLST_HTML5_MIN = 827;
        /// <summary>
        /// The pre-19 default equals the minimum build, 827. The current default below is 20978.
        /// </summary>
        public const int P_D_BUILD_APPLST_HTML5_PRE19 = P_V_BUILD_APPLST_HTML5_MIN;
        public const int P_D_BUILD_APPLST_HTML5 = 20978;

        public const string P_E_MIN_SSLVER = "MinSSLVer";
        /// <summary>
        /// Values rise with protocol strength, from 0 for SSL2 up to 5 for TLS 1.3.
        /// </summary>
        public const int P_V_MIN_SSL_VER_SSL2 = 0;
        public const int P_V_MIN_SSL_VER_SSL3 = 1;
        public const int P_V_MIN_SSL_VER_TLS1 = 2;
        public const int P_V_MIN_SSL_VER_TLS1_1 = 3;
        public const int P_V_MIN_SSL_VER_TLS1_2 = 4;
        public const int P_V_MIN_SSL_VER_TLS1_3 = 5;
        public const int P_D_MIN_SSL_VER = P_V_MIN_SSL_VER_TLS1_2;
        /// <summary>
        /// BEGIN and END enclose the span 2 to 5. SSL2 (0) and SSL3 (1) fall below it, while the
        /// default, TLS 1.2 (4), lies inside it.
        /// </summary>
        public const int P_V_MIN_SSL_VER_BEGIN = P_V_MIN_SSL_VER_TLS1;
        public const int P_V_MIN_SSL_VER_END = P_V_MIN_SSL_VER_TLS1_3;

        public const string P_E_HALB_USESTRONGCIPHER = "SSLStrong";
        public const bool P_D_HALB_USESTRONGCIPHER = false;

        public const string P_E_SSLCIPHERSTRENGTH = "SSLStrong";
        /// <summary>
        /// Levels run from low (0) to custom (3), and the default is high (2).
        /// </summary>
        public const int P_V_SSLCIPHERSTRENGTH_LOW = 0;
        public const int P_V_SSLCIPHERSTRENGTH_MED = 1;
        public const int P_V_SSLCIPHERSTRENGTH_HIGH = 2;
        public const int P_V_SSLCIPHERSTRENGTH_CUSTOM = 3;
        public const int P_D_SSLCIPHERSTRENGTH = P_V_SSLCIPHERSTRENGTH_HIGH;
        /// <summary>
        /// Caps a cipher string at 1024 characters.
        /// </summary>
        public const int MAX_SSLCIPHERSTRENGTH_LEN = 1024;

        public const string P_E_SSLCIPHERCUSTOM = "StrongStr";
        public const string P_D_SSLCIPHERCUSTOM = "";

        public const string P_E_SSL_PREFERSERVERCIPHER = "PreferServerCipher";
        public const bool P_D_SSL_PREFERSERVERCIPHER = true;

        public const string P_E_HTTPPROXY_MODE = "HttpProxyMode";
        public const int P_V_HTTPPROXY_NOPROXY = 0;
        public const int P_V_HTTPPROXY_MANUAL = 1;
        /// <summary>
        /// The default is no proxy (0); manual is 1.
        /// </summary>
        public const int P_D_HTTPPROXY_MODE = P_V_HTTPPROXY_NOPROXY;

        public const string P_E_HTTPPROXY_ADDRESS = "HttpProxyAddress";
        public const string P_D_HTTPPROXY_ADDRESS = "";

        public const string P_E_HTTPPROXY_PORT = "HttpProxyPort";
        public const int P_D_HTTPPROXY_PORT = 80;

        public const string P_E_HTTPPROXY_USER = "HttpProxyUser";
        public const string P_D_HTTPPROXY_USER = "";

        public const string P_E_HTTPPROXY_PWD = "HttpProxyPwd";
        public const string P_D_HTTPPROXY_PWD = "";

        public const string P_E_HTTPPROXY_REQAUTH = "ReqAuth";
        public const bool P_D_HTTPPROXY_REQAUTH = false;

        public const string P_E_HTML5_ALLOWFILETRANSFER = "AllowFileTrans";
        public const bool P_D_HTML5_ALLOWFILETRANSFER = true;

        public const string P_E_HTML5_ALLOWCLIPBOARD = "AllowClipboard";

        public const string P_E_ALLOWHTTPHOSTS = "AllowHttpHosts";

        public const string P_E_HALB_WITH_SSL_OFFLOADING = "HalbWithSslOffloading";

        public const string P_E_PROXYHTTPSERVER = "ProxyHTTP";
        public const string P_E_PROXYHTTPPORT = "ProxyHTTPPort";
        public const string P_D_PROXYHTTPSERVER = "localhost";
        public const int P_D_PROXYHTTPPORT = 81;

        public const int P_V_MAXHTTPBUFFERSIZE_MIN = 3072;
        public const int P_V_MAXHTTPBUFFERSIZE_MAX = 20480;
        /// <summary>
        /// The default buffer size of 4096 lies between the bounds 3072 and 20480.
        /// </summary>
        public const int P_D_MAXHTTPBUFFERSIZE = 4096;

        public const string P_E_PROXYAPPSERVER = "ProxyAppServer";
        public const string P_E_PROXYAPPPORT = "ProxyAppPort";
        /// <summary>
        /// &lt;Default&gt; is a marker in angle brackets, like the slow-connection values, not a
        /// real host name.
        /// </summary>
        public const string P_D_PROXYAPPSERVER = "<Default>";
        public const int P_D_PROXYAPPPORT = 20002;

        public const string P_E_SERVER = "Server";
        public const string P_K_INFORMATION = "Information";
        public const string P_E_AGENT_SITENAME = "SiteName";

        public const string P_E_SSL_CERT_FILE = "CertificateFile";
        public const string P_D_SSL_CERT_FILE = "SSL.crt";
        public const string P_E_SSL_PKEY_FILE = "PrivateKeyFile";
        /// <summary>
        /// Both file name defaults are the same string, SSL.crt.
        /// </summary>
        public const string P_D_SSL_PKEY_FILE = "SSL.crt";
    }
}
