/*
 * Gathers load-balancing, server-group, autoscale, file-transfer and session settings as named
 * constants. String constants prefixed P_E_ or P_K_ hold setting and section names, and P_D_ and
 * P_V_ constants hold the values paired with them, the numbered choices and the bounds. Nothing
 * here runs; other code reads these names and numbers. Several constants share one string, such as
 * "Servers", "Name", "Desc", "Enabled" and "RasTemplateID", so the string alone does not tell
 * which setting is meant. Each member is const, so its value is copied into callers when they
 * compile, and changing one needs those callers rebuilt.
 */
using System;

namespace RASAdminEngine.Core.CppConstants
{
    public static class RDSConsts
    {
        /// <summary>
        /// Keys
        /// </summary>
        public const string P_E_LB_LICKEYINDEX = "LicKeyIndex";
        public const int P_D_LB_LICKEYINDEX = (int)0;
        public const string P_E_LB_CURRENTMACADDRESSRANGE = "CurMacRange";
        public const int P_D_LB_CURRENTMACADDRESSRANGE = 0;

        public const string P_K_LOADBALANCER = "LoadBalancer";
        public const string P_E_LB_METHOD = "Method";
        /// <summary>
        /// P_D_LB_METHOD below is a literal 0, not a reference to P_V_LB_METHOD_RESOURCE, so it
        /// would not follow that choice if the numbering changed.
        /// </summary>
        public const int P_V_LB_METHOD_RESOURCE = 0;
        public const int P_V_LB_METHOD_ROUNDROBIN = 1;
        public const int P_D_LB_METHOD = 0;
        public const string P_E_LB_TRIGVALUE = "TrigValue";
        /// <summary>
        /// 95 is higher than the paired CPU and memory values of 90 further down; no unit is fixed
        /// for any of them here.
        /// </summary>
        public const int P_D_LB_TRIGVALUE = 95;
        public const string P_E_LB_CPU_EXCLUDELIST = "CPUExcludeList";
        public const string P_E_LB_COUNTER_SESSIONS = "SessionsCounter";
        public const bool P_D_LB_COUNTER_SESSIONS = true;
        public const string P_E_LB_COUNTER_MEMORY = "MemoryCounter";
        public const bool P_D_LB_COUNTER_MEMORY = true;
        public const string P_E_LB_COUNTER_CPU = "CPUCounter";
        public const bool P_D_LB_COUNTER_CPU = true;
        public const string P_E_LB_RECONNECTDISCONNECT = "ReconnectDisconnect";
        public const bool P_D_LB_RECONNECTDISCONNECT = true;
        public const string P_E_LB_RECONNECTUSINGIPONLY = "ReconnectUsingIPOnly";
        public const bool P_D_LB_RECONNECTUSINGIPONLY = false;
        public const string P_E_LB_RECONNECTSAMEUSER = "ReconnectUser";
        public const bool P_D_LB_RECONNECTSAMEUSER = false;
        public const string P_E_LB_DISABLERDSLB = "DisableRDSLB";
        public const bool P_D_LB_DISABLERDSLB = false;
        public const string P_E_LB_DEADTIMEOUT = "DeadTimeout";
        /// <summary>
        /// 30 lies inside P_V_LB_MIN_DEADTIMEOUT (10) and P_V_LB_MAX_DEADTIMEOUT (300); a new
        /// paired value should stay between those bounds.
        /// </summary>
        public const int P_D_LB_DEADTIMEOUT = 30;
        public const int P_V_LB_MIN_DEADTIMEOUT = 10;
        public const int P_V_LB_MAX_DEADTIMEOUT = 300;
        public const string P_E_LB_AGENTCONNREQUESTMAXSTEP = "ConnReqMax";
        public const int P_D_LB_AGENTCONNREQUESTMAXSTEP = 10;
        public const string P_E_LB_REFRESHTIMEOUT = "RefreshTimeout";
        /// <summary>
        /// 3 sits above the lower bound of 1 on the next line; this entry has no upper bound.
        /// </summary>
        public const int P_D_LB_REFRESHTIMEOUT = 3;
        public const int P_V_LB_MIN_REFRESHTIMEOUT = 1;
        /// <summary>
        /// These two bounds have no string name beside them; the lower one is 20.
        /// </summary>
        public const int P_D_LB_SESSIONTIMEOUT_MIN = 20;
        public const int P_D_LB_SESSIONTIMEOUT_MAX = 1641600;
        public const string P_E_LB_CPU_VALUE = "CPUValue";
        public const int P_D_LB_CPU_VALUE = 90;
        public const string P_E_LB_MEM_VALUE = "MemoryValue";
        public const int P_D_LB_MEM_VALUE = 90;
        public const string P_E_LB_SESSIONS_VALUE = "SessionsValue";
        /// <summary>
        /// P_D_LB_MAXSESSIONS has no string name of its own; the two session values below are
        /// derived from it.
        /// </summary>
        public const int P_D_LB_MAXSESSIONS = 250;
        /// <summary>
        /// Integer division: 250 / 2 gives 125, and P_D_LB_DISCSESSIONS_VALUE uses the same
        /// expression, so changing P_D_LB_MAXSESSIONS moves both. An odd maximum rounds down, e.g.
        /// 251 / 2 gives 125.
        /// </summary>
        public const int P_D_LB_SESSIONS_VALUE = (P_D_LB_MAXSESSIONS/2);
        public const string P_E_LB_DISCSESSIONS_VALUE = "DiscSessionValue";
        public const int P_D_LB_DISCSESSIONS_VALUE = (P_D_LB_MAXSESSIONS / 2);
        public const string P_E_LB_INTERVAL = "Interval";
        public const int P_D_LB_INTERVAL = 60;

        /// <summary>
        /// Same string as P_K_RDSGRPMAP and P_E_LB_SERVERS, so comparing on "Servers" cannot tell
        /// these three apart.
        /// </summary>
        public const string P_K_SERVERS = "Servers";

        public const string P_K_RDPSERVERSGROUP = "RDPServersGroup";
        public const string P_E_RDSGRP_NAME = "Name";
        public const string P_D_RDSGRP_NAME = "";
        public const string P_E_RDSGRP_ENABLED = "Enabled";
        public const bool P_D_RDSGRP_ENABLED = true;
        public const string P_E_RDSGRP_DESCRIPTION = "Desc";
        public const string P_D_RDSGRP_DESCRIPTION = "";

        public const string P_E_RDSGRP_USERASTEMPLATE = "UseRasTemplate";
        public const string P_E_RDSGRP_RASTEMPLATEID = "RasTemplateID";
        public const int P_D_RDSGRP_RASTEMPLATEID = 0;
        public const string P_E_RDSGRP_RASTEMPLATEVERSIONID = "RasTemplateVersionID";
        /// <summary>
        /// The template ID is int, but its version and tag IDs are uint; all three pair with 0.
        /// </summary>
        public const uint P_D_RDSGRP_RASTEMPLATEVERSIONID = 0;
        public const string P_E_RDSGRP_RASTEMPLATETAGID = "RasTemplateTagID";
        public const uint P_D_RDSGRP_RASTEMPLATETAGID = 0;
        public const string P_E_RDSGRP_INITIALIHOSTS = "InitialHosts";
        public const int P_D_RDSGRP_INITIALIHOSTS = 0;
        public const string P_E_RDSGRP_AUTOSCALE = "Autoscale";
        public const bool P_D_RDSGRP_AUTOSCALE = false;
        public const string P_E_RDSGRP_WORKLOADTODRAIN = "WrkLoadToDrain";
        /// <summary>
        /// Autoscale values pair as follows: 20 to drain, 75 as threshold, 1 server added per
        /// request, and a template count from 1 (minimum) to 2 (maximum), which keeps the minimum
        /// at or below the maximum.
        /// </summary>
        public const uint P_D_RDSGRP_WORKLOADTODRAIN = 20;
        public const string P_E_RDSGRP_WORKLOADTHRESHOLD = "WrkLoadThreshold";
        public const uint P_D_RDSGRP_WORKLOADTHRESHOLD = 75;
        public const string P_E_RDSGRP_SERVERSTOADDPERREQUEST = "SrvsToAddPerReq";
        public const uint P_D_RDSGRP_SERVERSTOADDPERREQUEST = 1;
        public const string P_E_RDSGRP_MAXSERVERSFROMTEMPLATE = "MaxSrvsFromTemplate";
        public const uint P_D_RDSGRP_MAXSERVERSFROMTEMPLATE = 2;
        public const string P_E_RDSGRP_MINSERVERSFROMTEMPLATE = "MinSrvsFromTemplate";
        public const uint P_D_RDSGRP_MINSERVERSFROMTEMPLATE = 1;
        public const string P_E_RDSGRP_DRAINREMAINSBELOWSEC = "DrainRemainsBelowSec";
        public const uint P_D_RDSGRP_DRAINREMAINSBELOWSEC = 1;
        public const uint P_D_RDSGRP_DRAINREMAINSBELOWSEC_MIN = 1;
        /// <summary>
        /// 60 * 60 * 8 gives 28800. This upper bound is int, while the paired value and lower bound
        /// above are uint 1, so checking a value against all three mixes the two types.
        /// </summary>
        public const int P_D_RDSGRP_DRAINREMAINSBELOWSEC_MAX = 60 * 60 * 8;
        public const string P_E_AUTOSCALE_REMOVE_AFTERDRAIN_PWROFF = "RemoveSrvsAfterDrainAndPwrOff";
        public const bool P_D_AUTOSCALE_REMOVE_AFTERDRAIN_PWROFF = false;
        public const string P_E_RDSGRP_SERVERSETTINGS = "RDSHSettings";
        public const string P_K_RDSGRPMAP = "Servers";
        public const string P_E_LB_ID = "ID";
        public const string P_E_LB_NAME = "Name";
        public const string P_E_LB_DESCRIPTION = "Desc";
        public const string P_E_LB_MAXSESSIONS = "MaxSessions";
        public const string P_E_LB_ALLOWCLIENTCMDS = "AllowClientCmd";
        public const bool P_D_LB_ALLOWCLIENTCMDS = true;
        public const string P_E_LB_USEREMOTEAPPSIFAVAIL = "UseRemoteApps";
        public const bool P_D_LB_USEREMOTEAPPSIFAVAIL = false;
        public const string P_E_LB_ENABLEAPPMONITOR = "AppMonitor";
        public const int P_V_LB_ENABLEAPPMONITOR_OFF = 0;
        public const int P_V_LB_ENABLEAPPMONITOR_ALL = 1;
        public const int P_V_LB_ENABLEAPPMONITOR_PUBLISHEDONLY = 2;
        /// <summary>
        /// Set by reference to P_V_LB_ENABLEAPPMONITOR_ALL, so it is 1 and follows that constant if
        /// it changes.
        /// </summary>
        public const int P_D_LB_ENABLEAPPMONITOR = P_V_LB_ENABLEAPPMONITOR_ALL;
        public const string P_E_LB_PREFPAIDOVERRIDE = "PrefPAIDOverride";
        public const int P_D_LB_PREFPAIDOVERRIDE = 0;
        public const string P_E_LB_ALLOWFT = "AllowFT";
        public const bool P_D_LB_ALLOWFT = true;
        public const string P_E_LB_FTLOCATION = "FTLocation";
        public const string P_D_LB_FTLOCATION = "";
        public const string P_E_LB_FTLOCKLOCATION = "FTLockLocation";
        public const bool P_D_LB_FTLOCKLOCATION = false;
        public const string P_E_FT_DONOTPROMPTONUPLOAD = "FTDoNotPromptOnUpload";
        public const bool P_D_FT_DONOTPROMPTONUPLOAD = false;
        public const string P_E_FT_EXISTINGFILEMODE = "FTExistingFileMode";
        public const int P_V_FT_EXISTINGFILEMODE_CREATENEWFILE = 0;
        public const int P_V_FT_EXISTINGFILEMODE_OVERWRITE = 1;
        /// <summary>
        /// Set by reference, so it equals P_V_FT_EXISTINGFILEMODE_CREATENEWFILE (0) and tracks it.
        /// </summary>
        public const int P_D_FT_EXISTINGFILEMODE = P_V_FT_EXISTINGFILEMODE_CREATENEWFILE;
        public const string P_E_FT_AUTOCLOSEWINDOW = "FTAutoCloseWindow";
        public const bool P_D_FT_AUTOCLOSEWINDOW = false;

        public const string P_E_LB_SHELLURLNAMESPACE = "ShellURLNamespace";
        public const bool P_D_LB_SHELLURLNAMESPACE = true;

        public const string P_E_LB_DRAGANDDROPMODE = "AllowDragAndDrop";
        public const int P_V_DRAGANDDROP_DISABLED = 0;
        public const int P_V_DRAGANDDROP_CLIENT_TO_SERVER = 1;
        public const int P_V_DRAGANDDROP_SERVER_TO_CLIENT = 2;
        /// <summary>
        /// As numbers, 3 equals 1 | 2, the two one-way values combined bitwise; the paired value on
        /// the next line is 1.
        /// </summary>
        public const int P_V_DRAGANDDROP_BIDIRECTIONAL = 3;
        public const int P_D_LB_DRAGANDDROPMODE = P_V_DRAGANDDROP_CLIENT_TO_SERVER;

        public const string P_E_LB_ENABLEZORDER = "EnableZOrder";
        public const bool P_D_LB_ENABLEZORDER = false;

        /// <summary>
        /// Same string as P_E_RDSGRP_RASTEMPLATEID, and both pair with 0; the guest ID pairs with
        /// an empty string.
        /// </summary>
        public const string P_E_RDSH_RASTEMPLATEID = "RasTemplateID";
        public const int P_D_RDSH_RASTEMPLATEID = 0;
        public const string P_E_RDSH_RASTEMPLATEVERSIONID = "RasTemplateVersionID";
        public const uint P_D_RDSH_RASTEMPLATEVERSIONID = 0;
        public const string P_E_RDSH_RASGUESTID = "RasGuestID";
        public const string P_D_RDSH_RASGUESTID = "";

        public const string P_E_LB_URLREDIRECTION = "URLREdirEnabled";
        public const int P_V_LB_URLREDIRECTION_DISABLED = 0;
        public const int P_V_LB_URLREDIRECTION_ENABLED = 1;
        public const int P_V_LB_URLREDIRECTION_2X_PROTO_HANDLER = 2;
        /// <summary>
        /// The three choices are 0, 1 and 2; the paired value refers to ENABLED, giving 1.
        /// </summary>
        public const int P_D_LB_URLREDIRECTION = P_V_LB_URLREDIRECTION_ENABLED;

        public const string P_E_LB_ALLOW_ONLY_2X = "AllowOnly2XClient";
        public const bool P_D_LB_ALLOW_ONLY_2X = false;


        public const string P_E_LB_LOOPBACK_MAC = "DefaultLoopbackMac";
        public const string P_D_LB_LOOPBACK_MAC = "02-00-4C-4F-4F-50";

        public const string P_E_LB_PERSDURATION = "PersTime";
        public const int P_D_LB_PERSDURATION_PRE_17 = 86400;
        /// <summary>
        /// The one entry "PersTime" has two values here: 86400 in P_D_LB_PERSDURATION_PRE_17 and 0
        /// in P_D_LB_PERSDURATION. This class does not pick between them.
        /// </summary>
        public const int P_D_LB_PERSDURATION = 0;
        public const string P_E_LB_FAILEDDURATION = "FailTime";
        public const int P_D_LB_FAILEDDURATION = 259200;


        public const string P_E_LB_ON_SESSION = "VDIOnSession";
        public const string P_E_LB_SESSION_RESET_TIMEOUT = "VDISessionResetTimeout";
        public const string P_E_LB_EXCLUDED_FONTS = "ExcludedFonts";
        public const string P_E_LB_AUTOINSTALL_FONTS = "AutoInstallFonts";
        public const string P_E_LB_SESSION_DISCONNECT_TIMEOUT = "SessionTimeout";
        public const int P_V_LB_SESSION_DISCONNECT_NEVER = 0;
        public const int P_V_LB_SESSION_DISCONNECT_MIN = 15;
        /// <summary>
        /// 0 is named NEVER and lies below the MIN of 15; the paired value 25 is above MIN.
        /// </summary>
        public const int P_D_LB_SESSION_DISCONNECT_TIMEOUT = 25;

        public const string P_E_LB_SESSION_LOGOFF_TIMEOUT = "SessionLogoffTimeout";
        public const int P_V_LB_SESSION_LOGOFF_NEVER = 0;
        public const uint P_V_LB_SESSION_LOGOFF_IMMEDIATE = (uint)1;
        public const int P_V_LB_SESSION_LOGOFF_MIN = 15;
        /// <summary>
        /// Types are mixed here: NEVER (0) and MIN (15) are int, while IMMEDIATE and the paired
        /// value are uint 1. The paired value equals IMMEDIATE as a number but is a separate
        /// literal.
        /// </summary>
        public const uint P_D_LB_SESSION_LOGOFF_TIMEOUT = (uint)1;

        public const string P_E_LB_ENABLED = "Enabled";
        public const string P_E_LB_TYPE = "Type";
        public const int P_V_LB_TYPE_RDP = 0;
        public const int P_V_LB_TYPE_ICA = 1;
        /// <summary>
        /// RDP, ICA and BOTH are 0, 1 and 2. BOTH is its own number, not 0 | 1, which would give 1,
        /// the ICA value.
        /// </summary>
        public const int P_V_LB_TYPE_BOTH = 2;
        public const string P_E_LB_PORTRDP = "PortRDP";
        public const string P_E_LB_DIRECTADDY = "Direct";
        public const string P_E_LB_PORTICA = "PortICA";
        public const string P_E_LB_SERVERS = "Servers";
        public const string P_E_LB_SERVERSCOUNT = "ServerIndex";
        public const string P_E_LB_RDPSERVERSGROUPCOUNT = "RDPServersGroupIndex";
        public const string P_E_LB_SHELL_VER = "ShellVersion";
        public const int P_V_LB_SHELL_V1 = 1;
        public const int P_V_LB_SHELL_V2 = 2;
        /// <summary>
        /// Refers to P_V_LB_SHELL_V2, so it is 2.
        /// </summary>
        public const int P_D_LB_SHELL_VER = P_V_LB_SHELL_V2;

        /// <summary>
        /// Four consecutive values, 0 to 3, with no string entry name in this class.
        /// </summary>
        public const int P_V_SESSION_ENABLELOGONS = 0;
        public const int P_V_SESSION_DRAINUNTILRESTART = 1;
        public const int P_V_SESSION_DRAIN = 2;
        public const int P_V_SESSION_DISABLELOGONSRECONNS = 3;

        public const string P_E_LB_SITEID = "SiteID";

        /// <summary>
        /// 1 * 60 gives 60 and 24 * 60 * 60 gives 86400; both are worked out at compile time.
        /// </summary>
        public const int P_D_SESSION_IDLE_TIMEOUT_MIN = 1 * 60;
        public const int P_D_SESSION_IDLE_TIMEOUT_MAX = 24 * 60 * 60;
    }
}
