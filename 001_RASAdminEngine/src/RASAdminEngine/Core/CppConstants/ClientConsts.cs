/*
 * String names and integer codes for the client side: key paths written as backslash paths,
 * setting names, section and key names under the S_P_2XA_ prefix, URL-scheme commands and
 * parameters, and USB device parameter names. Many constants share the same string. Three
 * constants equal "Port", and S_P_2XA_TSAUTH equals S_P_2XA_TSAUTHMODE, so code that dispatches on
 * the string value alone cannot tell them apart. Most integer groups are small codes starting at
 * 0.
 */
using System;

namespace RASAdminEngine.Core.CppConstants
{
    public static class ClientConsts
    {
        /// <summary>
        /// The verbatim @ string keeps backslashes literal; the path is relative and has no root
        /// prefix.
        /// </summary>
        public const string S_K_SHORTCUTS = @"Software\Parallels\Shortcuts";

        public const string S_K_APPCLIENT_AIF = @"Software\Parallels\AutoInstallFonts";
        /// <summary>
        /// The value is one literal string that includes its braces and must be used whole.
        /// </summary>
        public const string S_K_APPCLIENT_AIF_GUARD = @"2X-auf {9E2C8278-F4C1-410c-9FEF-A40513B4CFDA}";

        public const string PWD_FAKE_KEY = "Check settings";

        /// <summary>
        /// Setup time names come in High/Low pairs, and the default-settings names below repeat the
        /// same pairing.
        /// </summary>
        public const string S_P_SETUPTIME_HIGH = "SetupTimeHigh";
        public const string S_P_SETUPTIME_LOW = "SetupTimeLow";

        public const string S_P_DEFSETT_SETUPTIME_HIGH = "DefSettSetupTimeHigh";
        public const string S_P_DEFSETT_SETUPTIME_LOW = "DefSettSetupTimeLow";

        /// <summary>
        /// Unknown is 0, which is the default value of an int, so an unassigned field reads as
        /// unknown.
        /// </summary>
        public const int LOGOFFSUPPORT_UNKNOWN = 0;
        public const int LOGOFFSUPPORT_ON = 1;
        public const int LOGOFFSUPPORT_OFF = 2;

        public const string S_E_CEP_SECONDARYCONNECTIONS = "SecConnections";
        public const string S_P_CEP_GWMODE = "GWMode";
        public const string S_P_CEP_GWSSLMODE = "GWSSLMode";
        public const string S_P_CEP_DIRECTMODE = "DirectMode";
        public const string S_P_CEP_DIRECTSSLMODE = "DirectSSLMode";

        public const string S_P_CEPCLIENTVER = "CEPVersion";

        public const int S_V_CEPCLIENTVER = 1;

        /// <summary>
        /// The suffix value starts with an underscore.
        /// </summary>
        public const string S_E_CEP_SUBCAT_POSTFIX = "_Settings";
        public const string S_P_CEP_USESSO = "UseSSO";
        public const string S_P_CEP_SSOINSTALLED = "SSOInstalled";

        /// <summary>
        /// The farm and general timestamp names both default to 0.
        /// </summary>
        public const string S_P_FARM_CEPTIMESTAMP = "FarmCEPTimeStamp";
        public const int S_D_FARM_CEPTIMESTAMP = 0;

        public const string S_P_REDIRECTTYPE_DEVICES = "RedirectTypeDevices";
        public const string S_P_REDIRECTTYPE_DRIVES = "RedirectTypeDrives";

        /// <summary>
        /// Redirect type 0 means all and 1 means specific, for both the device and drive names
        /// above.
        /// </summary>
        public const int S_V_REDIRECTTYPE_ALL = 0;
        public const int S_V_REDIRECTTYPE_SPECIFIC = 1;

        public const string S_P_GENERAL_CEPTIMESTAMP = "GenCEPTimeStamp";
        public const int S_D_GENERAL_CEPTIMESTAMP = 0;

        public const string S_P_CEP = "CEP";
        /// <summary>
        /// This default version equals S_V_CEPCLIENTVER; both are 1.
        /// </summary>
        public const int S_D_CEPVERSION = 1;

        /// <summary>
        /// Unlike the other names, this value is all lowercase, so an ordinal, case-sensitive
        /// comparison must match it exactly.
        /// </summary>
        public const string S_P_DEFAULT_LOCAL_PRINTER = "defaultlocalprinter";

        public const string S_P_DEFAULT_PRINTER_TYPE = "DefaultPrinterType";
        /// <summary>
        /// Default printer type codes run 0 to 4, with none as 0.
        /// </summary>
        public const int S_V_DEFPRNTYPE_NONE = 0;
        public const int S_V_DEFPRNTYPE_LOCAL = 1;
        public const int S_V_DEFPRNTYPE_CUSTOM = 2;
        public const int S_V_DEFPRNTYPE_SPECIFIC = 3;
        public const int S_V_DEFPRNTYPE_PROMPTUSER = 4;

        public const string S_P_2XA = @"App";
        public const string S_P_2XA_IIS = @"IIS";
        public const string S_P_2XA_IIS_VALIDSESS = @"ValidSession";
        public const string S_P_2XA_IIS_SERVER = @"Server";
        public const string S_P_2XA_IIS_PORT = @"Port";
        public const string S_P_2XA_IIS_SECURE = @"Secure";
        public const string S_P_2XA_IIS_PATH = @"Path";
        public const string S_P_2XA_IIS_COOKIE = @"Cookie";
        public const string S_P_2XA_IIS_SESSION = @"Session";
        public const string S_P_2XA_LOGON = @"Logon";
        public const string S_P_2XA_LOGON_LOGINEX = @"LoginEx";
        public const string S_P_2XA_LOGON_USER = @"User";
        public const string S_P_2XA_LOGON_PASSWORD = @"Password";
        /// <summary>
        /// Password, Base64ClearPassword and ClearPassword are three separate key names, not
        /// spellings of one key.
        /// </summary>
        public const string S_P_2XA_LOGON_BASE64CLEARPASSWORD = @"Base64ClearPassword";
        public const string S_P_2XA_LOGON_CLEARPASSWORD = @"ClearPassword";
        public const string S_P_2XA_LOGON_DOMAIN = @"Domain";
        public const string S_P_2XA_LOGON_THEME = @"Theme";
        public const string S_P_2XA_LOGON_SESSIONID = @"SessionID";
        public const string S_P_2XA_CONN = @"Connection";
        public const string S_P_2XA_CONN_1ST_SERVER = @"PrimaryServer";
        public const string S_P_2XA_CONN_2ND_SERVER = @"SecondaryServer";
        /// <summary>
        /// Same text as S_P_2XA_IIS_PORT and URLSCHEMA_PARAM_PORT.
        /// </summary>
        public const string S_P_2XA_CONN_PORT = @"Port";
        public const string S_P_2XA_CONN_PROXY = @"Proxy";
        public const string S_P_2XA_CONN_PROXY_TYPE = @"ProxyType";
        public const string S_P_2XA_CONN_PROXY_SERVER = @"ProxyServer";
        public const string S_P_2XA_CONN_PROXY_PORT = @"ProxyPort";
        public const string S_P_2XA_CONN_FARMID = @"FarmID";
        public const string S_P_2XA_STARTUP = @"Startup";
        public const string S_P_2XA_STARTUP_STARTMODE = @"StartMode";
        public const string S_P_2XA_STARTUP_PUBLISHED_APP = @"PublishedApp";
        public const string S_P_2XA_STARTUP_MULTI_ID = @"MultiID";
        public const string S_P_2XA_STARTUP_OVERRIDE_PARAMS = @"OverrideParams";
        public const string S_P_2XA_STARTUP_APP_NAME = @"AppName";
        public const string S_P_2XA_STARTUP_APP_DESC = @"AppDesc";
        public const string S_P_2XA_STARTUP_DISPOSABLE = @"Dispose";
        public const string S_P_2XA_STARTUP_STARTLAUNCHER = @"StartLauncher";
        public const string S_P_2XA_VERSION = @"Version";
        public const string S_P_2XA_VERSION_FORMAT = @"Format";
        public const string S_P_2XA_LOGON_SSO = "SSO";
        public const string S_P_2XA_LOGON_AUTHTYPE = "AuthType";

        public const string S_P_2XA_CONN_ALIAS = "Alias";
        /// <summary>
        /// Same text as S_P_2XA_CONN_PROXY.
        /// </summary>
        public const string S_P_2XA_PROXY = "Proxy";
        public const string S_P_2XA_PROXY_PASSWORD = "Password_Proxy";

        public const string S_P_2XA_EXPERIENCE = "Experience";
        public const string S_P_2XA_DISPLAY = "Display";
        public const string S_P_2XA_LOCALRESOURCES = "LocalResources";

        /// <summary>
        /// TS auth mode codes run 0 to 2; the default below is connect (0).
        /// </summary>
        public const int TS_AUTH_MODE_CONNECT = 0;
        public const int TS_AUTH_MODE_DONOTCONNECT = 1;
        public const int TS_AUTH_MODE_WARN = 2;

        public const string S_P_2XA_TSAUTHMODE = @"TSAuth";
        public const int S_D_2XA_TSAUTHMODE = TS_AUTH_MODE_CONNECT;

        public const string S_P_2XA_ADVANCED = @"Advanced";
        /// <summary>
        /// Same text as S_P_2XA_TSAUTHMODE.
        /// </summary>
        public const string S_P_2XA_TSAUTH = @"TSAuth";


        public const string S_P_CHANGEPWDURL = "ChangePwdURL";
        public const string S_D_CHANGEPWDURL = "";

        public const string S_P_ALBSERVER = "ALBServer";
        public const string S_P_ALBPORT = "ALBPort";

        /// <summary>
        /// File version codes are 0 for unknown, 1 and 2; NO_2XA_FILE is -1, so it is negative and
        /// differs from every version code.
        /// </summary>
        public const int FILE2XA_VERSION_UNKNOWN = 0;
        public const int FILE2XA_VERSION_ONE = 1;
        public const int FILE2XA_VERSION_TWO = 2;
        public const int NO_2XA_FILE = -1;

        /// <summary>
        /// URLSCHEMA and URLSCHEMA_STR hold the same text, because @ changes nothing when a string
        /// has no escapes. The same holds for the PVADSCHEMA and NEWSHORTCUTARG pairs below.
        /// </summary>
        public const string URLSCHEMA = "urlSchema";
        public const string URLSCHEMA_STR = @"urlSchema";

        /// <summary>
        /// Command constants hold a complete "Command=Name" pair, unlike the bare parameter names
        /// below. A match therefore needs the whole key=value text, and under an ordinal compare
        /// "Command=LogOff" does not equal "Command=logoff".
        /// </summary>
        public const string URLSCHEMA_CMD_VERSION = @"Command=GetVersion";
        public const string URLSCHEMA_CMD_2XA = @"Command=Get2xa";
        public const string URLSCHEMA_CMD_LAUNCHAPP = @"Command=LaunchApp";
        public const string URLSCHEMA_CMD_LOGOFF = @"Command=LogOff";
        /// <summary>
        /// "Command=WebAuth" is a prefix of "Command=WebAuthLogout", so a StartsWith or Contains
        /// test for the shorter one also matches the longer. Test for exact equality, or test the
        /// longer one first.
        /// </summary>
        public const string URLSCHEMA_CMD_WEBAUTH = @"Command=WebAuth";
        public const string URLSCHEMA_CMD_WEBAUTHLOGOUT = @"Command=WebAuthLogout";
        public const string URLSCHEMA_CMD_SHADOWSESSION = @"Command=ShadowSession";
        /// <summary>
        /// "Command=TunnelSession" is likewise a prefix of "Command=TunnelSessionPrelaunch" on the
        /// next line.
        /// </summary>
        public const string URLSCHEMA_CMD_TUNNELSESSION = @"Command=TunnelSession";
        public const string URLSCHEMA_CMD_TUNNELSESSIONPRELAUNCH = @"Command=TunnelSessionPrelaunch";

        public const string URLSCHEMA_PARAM_COOKIE = @"Cookie";
        public const string URLSCHEMA_PARAM_SESSION = @"Session";
        public const string URLSCHEMA_PARAM_SERVER = @"Server";
        public const string URLSCHEMA_PARAM_PORT = @"Port";
        public const string URLSCHEMA_PARAM_PATH = @"Path";
        public const string URLSCHEMA_PARAM_SECURE = @"Secure";
        public const string URLSCHEMA_PARAM_APPID = @"AppID";
        public const string URLSCHEMA_PARAM_MULTIID = @"MultiID";
        public const string URLSCHEMA_PARAM_USERNAME = @"UserName";
        /// <summary>
        /// Same text, "LoginEx", as S_P_2XA_LOGON_LOGINEX.
        /// </summary>
        public const string URLSCHEMA_PARAM_LOGIN = @"LoginEx";
        public const string URLSCHEMA_PARAM_ENCPASS = @"EncPass";
        public const string URLSCHEMA_PARAM_PASSWORD = @"Password";
        public const string URLSCHEMA_PARAM_SESSIONID = @"SessionID";
        public const string URLSCHEMA_PARAM_CONNMODE = @"ConnMode";
        public const string URLSCHEMA_PARAM_BACKUP = @"Backup";
        public const string URLSCHEMA_PARAM_CONNECT = @"Connect";
        public const string URLSCHEMA_PARAM_SAVE = @"Save";
        public const string URLSCHEMA_PARAM_ALIAS = @"Alias";
        public const string URLSCHEMA_PARAM_SSO = @"SSO";
        public const string URLSCHEMA_PARAM_THEME = @"Theme";
        public const string URLSCHEMA_PARAM_OVERRIDEARGS = @"OverrideArgs";
        /// <summary>
        /// "Webauth" has a lowercase a, unlike "WebAuth" in the command constant, so a
        /// case-sensitive match treats them as different.
        /// </summary>
        public const string URLSCHEMA_PARAM_WEBAUTH = @"Webauth";
        public const string URLSCHEMA_PARAM_SUCCESS = @"Success";
        public const string URLSCHEMA_PARAM_LOGGEDINUSER = @"LoggedInUser";
        public const string URLSCHEMA_PARAM_LOGOUTPATH = @"LogoutPath";
        public const string URLSCHEMA_PARAM_SERVER_MAJOR = @"ServerMajor";
        public const string URLSCHEMA_PARAM_SERVER_MINOR = @"ServerMinor";
        public const string URLSCHEMA_PARAM_SESSION_PROTOCOL = @"SessionProtocol";
        public const string URLSCHEMA_PARAM_PROMPTCREDS = @"PromptCreds";
        public const string URLSCHEMA_PARAM_ASKCONSENT = @"AskConsent";
        public const string URLSCHEMA_PARAM_AUTHTYPE = @"AuthType";

        public const string URLSCHEMA_PARAM_TOKEN = @"Token";
        public const string URLSCHEMA_PARAM_REQUESTPAGE = @"RequestPage";

        public const string PVADSCHEMA = "pvadSchema";
        public const string PVADSCHEMA_STR = @"pvadSchema";

        public const string NEWSHORTCUTARG = "shortcut";
        public const string NEWSHORTCUTARG_STR = @"shortcut";

        /// <summary>
        /// Parameter names for describing a USB device, from its name and bus address to its vendor
        /// and product IDs.
        /// </summary>
        public const string USB_DEVICE_PARAM_NAME = "Name";
        public const string USB_DEVICE_PARAM_BUS_NUMBER = "BusNumber";
        public const string USB_DEVICE_PARAM_DEV_ADDRESS = "DeviceAddress";
        public const string USB_DEVICE_PARAM_ID = "Id";
        public const string USB_DEVICE_PARAM_VENDOR_ID = "VendorId";
        public const string USB_DEVICE_PARAM_PRODUCT_ID = "ProductId";
    }
}
