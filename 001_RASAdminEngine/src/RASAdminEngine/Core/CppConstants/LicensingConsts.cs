/*
 * Entry names under the "Licensing" key. They cover license keys, install, beta and activation
 * times, grace-period state, license details, usage counts and per-session-type exclusions. Most
 * members are names only. The few defaults are empty strings, 0 times or false.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class LicensingConsts
    {
        public const string P_K_LICENSING = "Licensing";

        /// <summary>
        /// The app server key and the load balancer key ("LBKey") both default to empty strings.
        /// </summary>
        public const string P_E_APPSERVER_KEY = "AppServerKey";
        public const string P_D_APPSERVER_KEY = "";

        public const string P_E_LOADBALANCER_KEY = "LBKey";
        public const string P_D_LOADBALANCER_KEY = "";
        /// <summary>
        /// Install, beta install and last activation times default to 0. BetaVersion has no default
        /// here.
        /// </summary>
        public const string P_E_INSTALLTIME = "InstallTime";
        public const int P_D_INSTALLTIME = 0;
        public const string P_E_BETAVERSION = "BetaVersion";
        public const string P_E_BETAINSTALLTIME = "BetaInstallTime";
        public const int P_D_BETAINSTALLTIME = 0;
        public const string P_E_LAST_ACTIVATION_TIME = "LastActTime";
        public const int P_D_LAST_ACTIVATION_TIME = 0;
        public const string P_E_GRACE_PERIOD_NOTIF = "GracePeriodNotif";
        public const bool P_D_GRACE_PERIOD_NOTIF = false;

        /// <summary>
        /// Names of license detail fields. Reads and writes match the string values, not the member
        /// names, and some of those values carry an "ASXG" prefix.
        /// </summary>
        public const string P_E_LIC_FIRSTACTIVATION = "FirstActivationTime";
        public const string P_E_LIC_COMPANYNAME = "CompanyName";
        public const string P_E_LIC_STATUS = "LicenseStatus";
        public const string P_E_LIC_NAME = "Name";
        public const string P_E_LIC_EMAIL = "Email";
        public const string P_E_LIC_KEY = "Key";
        public const string P_E_LIC_EDITION = "Edition";
        public const string P_E_LIC_INSURANCE = "ASXGInsurance";
        public const string P_E_LIC_SUPPORT = "ASXGSupport";
        public const string P_E_LIC_DEPLOYMENT = "DeploymentType";
        public const string P_E_LIC_TYPE = "LicenseType";
        public const string P_E_LIC_USERS = "LicensedUsers";
        public const string P_E_LIC_USERSUSED = "LicensedUsersUsed";
        public const string P_E_LIC_PEAKUSERS = "LicensedPeakUsers";
        public const string P_E_LIC_DAILYPEAKUSERS = "DailyUsersPeak";
        public const string P_E_LIC_CURRPERIODPEAK = "CurrentPeriodPeak";
        /// <summary>
        /// This member name is mixed case (GracePeriod_Started), unlike its neighbours.
        /// </summary>
        public const string P_E_LIC_GRACEPERIOD_Started = "GracePeriodStarted";
        public const string P_E_LIC_GRACEPERIOD_STATE = "GracePeriodState";
        public const string P_E_LIC_GRACEPERIOD_DAYSLEFT = "GracePeriodDaysLeft";
        public const string P_E_LIC_FREENP_OEMNFR = "FreeNpOemNfr";
        public const string P_E_LIC_SAAS_EDITION = "SaaSEdition";
        public const string P_E_LIC_FREETRIALINFO = "FreeTrialInfo";
        public const string P_E_LIC_EXPIRYDATE = "ASXGExpiryDate";
        public const string P_E_LIC_PRODUCTCODE = "ASXGProductCode";
        /// <summary>
        /// Each Cnt name pairs with a base name above. For example, "LicensedUsersUsedCnt" pairs
        /// with "LicensedUsersUsed", and "DailyUsersPeakCnt" with "DailyUsersPeak".
        /// </summary>
        public const string P_E_LIC_USERSUSED_CNT = "LicensedUsersUsedCnt";
        public const string P_E_LIC_USERS_CNT = "LicensedUsersCnt";
        public const string P_E_LIC_DAILYPEAKUSERS_CNT = "DailyUsersPeakCnt";
        public const string P_E_LIC_CURRPERIODPEAK_CNT = "CurrentPeriodPeakCnt";
        public const string P_E_LIC_GRACEPERIOD_DAYSLEFT_CNT = "GracePeriodDaysLeftCnt";
        public const string P_E_LIC_SAAS_USERS = "LicensedUsersSaaS";
        public const string P_E_LIC_BILLINGPERIOD_START = "BillingPeriodStart";
        public const string P_E_LIC_BILLINGPERIOD_END = "BillingPeriodEnd";
        public const string P_E_LIC_QUANTITY = "Quantity";
        public const string P_E_LIC_LASTFARM = "LastFarm";
        /// <summary>
        /// The stored names are shortened ("NeedsAtt", "StatMsg", "AlertMsg"), so they differ from
        /// the member names.
        /// </summary>
        public const string P_E_LIC_NEEDSATTENTION = "NeedsAtt";
        public const string P_E_LIC_STATUSMSG = "StatMsg";
        public const string P_E_LIC_ALERTMSG = "AlertMsg";


        public const string P_E_LIC_EXCLUDED_SESS_CHECKS = "ExcludedSessions";

        /// <summary>
        /// The three exclusion entries (direct RDP, direct RDP for VDI, tunnel sessions) all
        /// default to empty strings.
        /// </summary>
        public const string P_E_LICENSING_EXCLUDE_DIRECTRDP = "LicensingExcludeDirectRDP";
        public const string P_D_LICENSING_EXCLUDE_DIRECTRDP = "";

        public const string P_E_LICENSING_EXCLUDE_DIRECTRDP_FOR_VDI = "LicensingExcludeDirectRDPForVDI";
        public const string P_D_LICENSING_EXCLUDE_DIRECTRDP_FOR_VDI = "";

        public const string P_E_LICENSING_EXCLUDE_TUNNEL_SESSIONS = "LicensingExcludeTunnelSessions";
        public const string P_D_LICENSING_EXCLUDE_TUNNEL_SESSIONS = "";

        public const string P_E_LICSRV_DOMAIN = "Domain";
    }
}
