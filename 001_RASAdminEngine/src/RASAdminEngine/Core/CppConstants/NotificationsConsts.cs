
/*
 * Defines the entry names, defaults and codes for alert notification settings: how and to whom
 * alerts are sent, thresholds with grace and repeat intervals, script and run-app options, target
 * servers, load-balancer alert switches, and help-desk and local-support contacts. Entry names
 * (P_E_) pair with defaults (P_D_) by suffix. A few names have no default in this class, such as
 * the three _Notif_Time entries and the Active Directory and license switches.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class NotificationsConsts
    {
        public const string P_K_NOTIFS = "Notifications";
        public const string P_K_NOTIFSSCRIPTS = "NotificationsScripts";

        public const string P_E_NOTIF_TYPE = "NotifType";
        /// <summary>
        /// The default notification type is a bare literal 0, and no named value for it exists in
        /// this class.
        /// </summary>
        public const int P_D_NOTIF_TYPE = 0;

        public const string P_E_SENDEMAILTOADMINS = "SendEmailToAdmins";
        public const bool P_D_SENDEMAILTOADMINS = true;
        public const string P_E_SCRIPT = "Script";
        public const bool P_D_SCRIPT = false;
        public const string P_E_SCRIPT_ID = "ScriptId";
        public const int P_D_SCRIPT_ID = -1;
        public const string P_E_HAS_THRESHOLD_DEPRECATED = "HasThreshold";
        public const bool P_D_HAS_THRESHOLD_DEPRECATED = true;
        /// <summary>
        /// The threshold defaults to 50 with direction 1. No constant in this class names any other
        /// direction value.
        /// </summary>
        public const string P_E_THRESHOLD = "Threshold";
        public const int P_D_THRESHOLD = 50;
        public const string P_E_THRESHOLD_DIR = "ThresholdDir";
        public const int P_D_THRESHOLD_DIR = 1;
        public const string P_E_RECIPIENTS = "Recipients";
        public const string P_D_RECIPIENTS = "";
        public const string P_E_GRACEPERIOD = "GracePeriod";
        public const bool P_D_GRACEPERIOD = true;
        /// <summary>
        /// The default grace period is 300 seconds, or 5 minutes. The repeat interval below
        /// defaults to 600 seconds, or 10 minutes, which is twice the grace period.
        /// </summary>
        public const string P_E_GRACEPERIOD_VAL = "GracePeriodValue"; //in seconds
        public const int P_D_GRACEPERIOD_VAL = 300;
        public const string P_E_NOTIFINTERVAL = "NotifInterval";
        public const bool P_D_NOTIFINTERVAL = true;
        public const string P_E_NOTIFINTERVAL_VAL = "NotifIntervalValue"; //in seconds
        public const int P_D_NOTIFINTERVAL_VAL = 600;
        public const string P_E_WAITUNTILRECOVERED = "WaitUntilRecovered";
        public const bool P_D_WAITUNTILRECOVERED = false;

        //RunApp Specific attributes...
        public const string P_E_COMMAND = "Command";
        public const string P_D_COMMAND = "";
        public const string P_E_ARGS = "Args";
        public const string P_D_ARGS = "";
        public const string P_E_INIT_DIR = "InitDir";
        public const string P_D_INIT_DIR = "";
        /// <summary>
        /// This string is identical to MailboxConsts.P_E_MAILBOX_PASSWORD. The two differ only in
        /// which class defines them.
        /// </summary>
        public const string P_E_PASSWORD = "Password";
        public const string P_D_PASSWORD = "";

        //Targets for notifications
        public const string P_E_TARGET = "Target"; //targets are set in the P_K_TARGETS key, this is the count
        public const int P_V_TYPE_FORCEALLAGENTS = -1; //do not send to a farm since this is for all agents
        public const string P_E_ALLSERVERS = "AllServers";
        public const bool P_D_ALLSERVERS = true;
        public const string P_K_TARGETS = "Targets"; //key for looking up targets

        //LB Notifications
        public const string NOTIF_AGENT_TYPE_REMOTE_PC = "Remote PC";
        public const string NOTIF_AGENT_TYPE_REDUNDANCY = "Redundancy";
        /// <summary>
        /// CPU, memory and disconnected-agent alerts default to on, while session-count and
        /// disconnected-session alerts default to off.
        /// </summary>
        public const string P_E_LB_NOTIF_CPU = "NotifCPU";
        public const bool P_D_LB_NOTIF_CPU = true;
        public const string P_E_LB_NOTIF_MEM = "NotifMemory";
        public const bool P_D_LB_NOTIF_MEM = true;
        public const string P_E_LB_NOTIF_SESSIONS = "NotifSessions";
        public const bool P_D_LB_NOTIF_SESSIONS = false;
        public const string P_E_LB_NOTIF_DISCSESSIONS = "NotifDiscSessions";
        public const bool P_D_LB_NOTIF_DISCSESSIONS = false;

        public const string P_E_LB_NOTIF_DISCAGENTS = "NotifDiscAgents";
        public const bool P_D_LB_NOTIF_DISCAGENTS = true;

        public const string P_E_LB_NOTIF_ACTIVEDIRECTORY = "NotifAD";
        public const string P_E_LB_NOTIF_LICENSE = "NotifLicense"; 
        
       
        /// <summary>
        /// Help desk and local support both default to off.
        /// </summary>
        public const string P_E_HELPDESK_ENABLE = "HelpDesk";
        public const bool P_D_HELPDESK_ENABLE = false;
        public const string P_E_HELPDESK_EMAIL = "HelpDeskEmail";
        public const string P_D_HELPDESK_EMAIL = "";

        public const string P_E_LOCALSUPPORT_ENABLE = "LocalSupport";
        public const bool P_D_LOCALSUPPORT_ENABLE = false;
        public const string P_E_LOCALSUPPORT_URL = "LocalSupportURL";
        public const string P_D_LOCALSUPPORT_URL = "";

        // Value for alert notification system
        public const string P_E_NOTIFY_SYS = "NotifySystem";
        /// <summary>
        /// Alert system codes 0 to 2: none, email and SMS. The default is 1, email.
        /// </summary>
        public const int P_V_NOTIFY_SYS_NONE = 0;
        public const int P_V_NOTIFY_SYS_EMAIL = 1;
        public const int P_V_NOTIFY_SYS_SMS = 2;
        public const int P_D_NOTIFY_SYS = P_V_NOTIFY_SYS_EMAIL;
        public const string P_E_MEM_NOTIF = "MEM_Notif_Time";
        public const string P_E_CONNSESS_NOTIF = "ConnSess_Notif_Time";
        public const string P_E_DISCSESS_NOTIF = "DiscSess_Notif_Time";
    }
}
