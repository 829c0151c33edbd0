/*
 * Names, default values and allowed ranges for the HALB configuration settings. P_K_ constants
 * name sections. P_E_ constants name entries, and most of them are paired with a P_D_ default of
 * the setting's own type. Numeric entries also get P_V_ MIN/MAX bounds. Every member is a C#
 * const, so referencing code compiles the value in. There is no state and no call order.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class HALBConsts
    {
        public const string HALBCONSTS_H = "";

        /// <summary>
        /// Section key names: "HALB" is the top-level key, with "HALBSettings" and "HALBInst"
        /// beneath or beside it. The gateway, SSL, SSL gateway and CM sections further down have
        /// keys of their own.
        /// </summary>
        public const string P_K_HALB = "HALB";
        public const string P_K_HALBSETTINGS = "HALBSettings";
        public const string P_K_HALBINST = "HALBInst";

        public const string P_E_HALB_IPVERSION = "IPVersion";
        /// <summary>
        /// This refers to P_V_HALB_IPV4, which is declared just below. C# allows a const to use
        /// another const declared later in the class, so the default IP version resolves to 0.
        /// </summary>
        public const int P_D_HALB_IPVERSION = P_V_HALB_IPV4;

        public const int P_V_HALB_IPV4 = 0;

        /// <summary>
        /// The IPv4 and IPv6 virtual addresses are stored under separate entry names, and both
        /// default to an empty string.
        /// </summary>
        public const string P_E_HALB_VIRTUALIPV4 = "VirtualIP";
        public const string P_D_HALB_VIRTUALIPV4 = "";

        public const string P_E_HALB_VIRTUALIPV6 = "VirtualIPV6";
        public const string P_D_HALB_VIRTUALIPV6 = "";

        public const string P_E_HALB_ENABLE = "EnableHALB";
        public const bool P_D_HALB_ENABLE = false;

        public const string P_E_HALB_SUBNETMASK = "SubNetMask";
        public const string P_D_HALB_SUBNETMASK = "";

        /// <summary>
        /// Prefix is stored as an int with a default of 64. The IPv4 mask at SubNetMask is stored
        /// as a string.
        /// </summary>
        public const string P_E_HALB_PREFIX = "Prefix";

        public const int P_D_HALB_PREFIX = 64;
        public const string P_E_HALB_GW_ENABLE = "EnableLBGW";
        public const bool P_D_HALB_GW_ENABLE = false;

        public const string P_E_HALB_SSL_ENABLE = "EnableLBSSL";
        public const bool P_D_HALB_SSL_ENABLE = false;

        public const string P_E_HALB_CM_ENABLE = "EnableCM";
        public const bool P_D_HALB_CM_ENABLE = false;

        public const string P_E_HALB_UDP_TUNNELING = "EnableUDPTunneling";
        public const bool P_D_HALB_UDP_TUNNELING = true;

        public const string P_E_HALB_SETTINGS_ID = "SettingsID";
        public const int P_D_HALB_SETTINGS_ID = 0;

        /// <summary>
        /// DevicesIP and DevicesIDs have no default here. Device IDs have a base value of 1, set by
        /// P_D_HALB_DEVICEBASEID.
        /// </summary>
        public const string P_E_HALB_DEVICES_IP = "DevicesIP";

        public const string P_E_HALB_DEVICES_IDS = "DevicesIDs";

        public const string P_E_HALB_DEVICEBASEID = "DeviceBaseID";

        public const int P_D_HALB_DEVICEBASEID = 1;

        public const string P_E_HALB_PASSWORD = "Password";
        public const string P_D_HALB_PASSWORD = "";
        public const string P_E_HALB_PWBUFFSIZE = "HALBWBuffSize";

        /// <summary>
        /// Plain gateway traffic defaults to port 80 and SSL gateway traffic to port 443, the
        /// standard HTTP and HTTPS ports.
        /// </summary>
        public const string P_K_HALB_GW_CONFIG = "GWConfig";
        public const string P_E_HALB_GWPORT = "GWPort";
        public const int P_D_HALB_GWPORT = 80;
        public const string P_E_HALB_GWLIST = "Gateways";
        public const string P_K_HALB_SSL_CONFIG = "SSLConfig";
        public const string P_K_HALB_SSLGW_CONFIG = "SSL_GWConfig";
        public const string P_E_HALB_GWSSLPORT = "GWSSLPort";
        public const int P_D_HALB_GWSSLPORT = 443;
        public const string P_E_HALB_SSLMODE = "SSLMode";
        /// <summary>
        /// SSL mode has two values, 0 and 1. The default points at 1, the PASSTROUGH value, so a
        /// setting with no stored mode takes that value.
        /// </summary>
        public const int P_V_HALB_SSLOFFLOADING = 0;
        public const int P_V_HALB_SSLPASSTROUGH = 1;
        public const int P_D_HALB_SSLMODE = P_V_HALB_SSLPASSTROUGH;


        public const string P_E_HALBID = "HALBID";

        public const string P_K_HALB_CM_CONFIG = "CMConfig";
        public const string P_E_HALB_CMLIST = "ClientManagerGWs";

        /// <summary>
        /// The max-session defaults are uint, while the limits are int. The current default of 4000
        /// and the older 2000 both lie inside 100..20000. In C#, comparing a uint with an int
        /// promotes both to long.
        /// </summary>
        public const string P_E_HALB_MAXSESSIONS = "MaxSessions";
        public const uint P_D_HALB_MAXSESSIONS_OLD = 2000;
        public const uint P_D_HALB_MAXSESSIONS = 4000;
        public const int P_V_MAX_HALBSESSIONS = 20000;
        public const int P_V_MIN_HALBSESSIONS = 100;

        public const string P_E_HALB_ALGORITHM = "Algorithm";
        /// <summary>
        /// Load balancing algorithm codes: 0 selects by source IP and is the default, and 1 selects
        /// by cookie.
        /// </summary>
        public const int P_V_HALB_ALGORITHM_SOURCEIP = 0;
        public const int P_V_HALB_ALGORITHM_COOKIE = 1;
        public const int P_D_HALB_ALGORITHM = P_V_HALB_ALGORITHM_SOURCEIP;

        public const string P_E_HALB_KEEPHAPROXYCONF = "KeepHAProxyConf";
        public const bool P_D_HALB_KEEPHAPROXYCONF = false;
        public const string P_E_HALB_KEEPVRRPCONF = "KeepVRRPConf";
        public const bool P_D_HALB_KEEPVRRPCONF = false;
        /// <summary>
        /// Each timeout below has its own MIN, MAX and default, and each default lies inside its
        /// range. Client is 150 in 20..172800, connect 30 in 1..999, queue 30 in 5..999, and server
        /// 150 in 5..999.
        /// </summary>
        public const string P_E_HALB_CLIENTTIMEOUT = "ClientTimeout";
        public const int P_V_HALB_CLIENTTIMEOUT_MIN = 20;
        public const int P_V_HALB_CLIENTTIMEOUT_MAX = 172800;
        public const uint P_D_HALB_CLIENTTIMEOUT = 150;

        public const string P_E_HALB_CONNECTTIMEOUT = "ConnectTimeout";
        public const int P_V_HALB_CONNECTTIMEOUT_MIN = 1;
        /// <summary>
        /// The MAX names for connect, queue and server are spelled CONNECTIMEOUT, QUEUEIMEOUT and
        /// SERVERIMEOUT. A search for the _TIMEOUT_MAX form will not find these three.
        /// </summary>
        public const int P_V_HALB_CONNECTIMEOUT_MAX = 999;
        public const uint P_D_HALB_CONNECTTIMEOUT = 30;

        public const string P_E_HALB_QUEUETIMEOUT = "QueueTimeout";
        public const int P_V_HALB_QUEUETIMEOUT_MIN = 5;
        public const int P_V_HALB_QUEUEIMEOUT_MAX = 999;
        public const uint P_D_HALB_QUEUETIMEOUT = 30;

        public const string P_E_HALB_SERVERTIMEOUT = "ServerTimeout";
        public const int P_V_HALB_SERVERTIMEOUT_MIN = 5;
        public const int P_V_HALB_SERVERIMEOUT_MAX = 999;
        public const uint P_D_HALB_SERVERTIMEOUT = 150;

        public const string P_E_HALB_SESSIONSRATE = "SessionsRate";
        /// <summary>
        /// Sessions rate has a default of 1000, inside the range 10..100000.
        /// </summary>
        public const int P_V_HALB_SESSIONSRATE_MIN = 10;
        public const int P_V_HALB_SESSIONSRATE_MAX = 100000;
        public const uint P_D_HALB_SESSIONSRATE = 1000;

        public const string P_E_HALB_HEALTHCHECKINTERVAL = "HealthCheckInterval";
        public const int P_V_HALB_HEALTHCHECKINTERVAL_MIN = 1;
        public const int P_V_HALB_HEALTHCHECKINTERVAL_MAX = 999;
        public const uint P_D_HALB_HEALTHCHECKINTERVAL = 5;

        /// <summary>
        /// Virtual router IDs run from 1 to 255, which fits in one byte. The VRRP_ID bounds alias
        /// these two constants, so changing them moves both. The VRRP_ID default is 0.
        /// </summary>
        public const int P_V_MAX_VIRTUAL_ROUTER_ID = 255;
        public const int P_V_MIN_VIRTUAL_ROUTER_ID = 1;

        public const string P_E_HALB_VRRP_ID = "VRRPID";
        public const int P_V_HALB_VRRP_ID_MIN = P_V_MIN_VIRTUAL_ROUTER_ID;
        public const int P_V_HALB_VRRP_ID_MAX = P_V_MAX_VIRTUAL_ROUTER_ID;
        public const int P_D_HALB_VRRP_ID = 0;

        public const string P_E_HALB_VRRP_PWD = "VRRPPwd";
        /// <summary>
        /// The VRRP password may be 0 to 8 characters long and defaults to an empty string.
        /// </summary>
        public const int P_V_HALB_VRRP_PWD_MINLEN = 0;
        public const int P_V_HALB_VRRP_PWD_MAXLEN = 8;
        public const string P_D_HALB_VRRP_PWD = "";

        public const string P_E_HALB_VRRP_BROADCASTTIME = "VRRPBroadcastTime";
        /// <summary>
        /// Broadcast time has a default of 1 in the range 1..300. The VRRP health-check interval
        /// (2), health-check timeout (10) and advert frequency (1) each sit inside their own ranges
        /// below.
        /// </summary>
        public const int P_V_HALB_VRRP_BROADCASTTIME_MIN = 1;
        public const int P_V_HALB_VRRP_BROADCASTTIME_MAX = 300;
        public const uint P_D_HALB_VRRP_BROADCASTTIME = 1;

        public const string P_E_HALB_VRRP_HEALTHCHECKINTERVAL = "VRRPHealthCheckInterval";
        public const int P_V_HALB_VRRP_HEALTHCHECKINTERVAL_MIN = 1;
        public const int P_V_HALB_VRRP_HEALTHCHECKINTERVAL_MAX = 999;
        public const uint P_D_HALB_VRRP_HEALTHCHECKINTERVAL = 2;

        public const string P_E_HALB_VRRP_HEALTHCHECKTIMEOUT = "VRRPHealthCheckTimeout";
        public const int P_V_HALB_VRRP_HEALTHCHECKTIMEOUT_MIN = 5;
        public const int P_V_HALB_VRRP_HEALTHCHECKTIMEOUT_MAX = 999;
        public const uint P_D_HALB_VRRP_HEALTHCHECKTIMEOUT = 10;

        public const string P_E_HALB_VRRP_ADVERTFREQUENCY = "VRRPAdvertFrequency";
        public const int P_V_HALB_VRRP_ADVERTFREQUENCY_MIN = 1;
        public const int P_V_HALB_VRRP_ADVERTFREQUENCY_MAX = 999;
        public const uint P_D_HALB_VRRP_ADVERTFREQUENCY = 1;
    }
}
