/*
 * Names, defaults and bounds for per-guest host settings: connection timeout, protocol, host name
 * format, desktop assignment and disconnect handling. "GuestSettings" is the section key and
 * "Guest" names one item in it.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class HostSettingsConsts
    {
        public const string P_K_HOSTSETTINGS = "GuestSettings";
        public const string P_K_HOSTSETTING = "Guest";

        public const string P_E_HOSTSETTINGS_CONNECTIONTIMEOUT = "ConnectionTimeout";
        /// <summary>
        /// The default of 300 lies inside the MIN/MAX range of 20..3600.
        /// </summary>
        public const int P_D_HOSTSETTINGS_CONNECTIONTIMEOUT = 300;
        public const int P_D_HOSTSETTINGS_CONNECTIONTIMEOUT_MIN = 20;
        public const int P_D_HOSTSETTINGS_CONNECTIONTIMEOUT_MAX = 3600;

        public const string P_E_HOSTSETTINGS_PROTOCOL = "Protocol";

        public const int P_D_HOSTSETTINGS_PROTOCOL = 0;

        /// <summary>
        /// The format token carries the digit 3, which matches P_D_HOSTNAMEFORMATREPLACELEN. The UI
        /// caps the whole format at 25 characters.
        /// </summary>
        public const string P_D_HOSTNAMEFORMAT = "%ID:3%";
        public const int P_D_HOSTNAMEFORMATREPLACELEN = 3;
        public const int MAX_UI_HOSTNAMEFORMAT_SIZE = 25;

        public const string P_E_HOSTSETTINGS_DESKTOPASSIGNTYPE = "DesktopAssignType";
        /// <summary>
        /// These are bit flags (1 and 2), so they can be OR-ed together. Both set gives 3, and the
        /// default is the user flag alone.
        /// </summary>
        public const int P_V_HOSTSETTINGS_DESKTOPASSIGNTYPE_USER = (1 << 0);
        public const int P_V_HOSTSETTINGS_DESKTOPASSIGNTYPE_DEVICE = (1 << 1);
        public const int P_D_HOSTSETTINGS_DESKTOPASSIGNTYPE = P_V_HOSTSETTINGS_DESKTOPASSIGNTYPE_USER;
        public const string P_E_HOSTSETTINGS_DESKTOPASSIGN_COUNTER = "DesktopAssignCounter";
        public const int P_D_HOSTSETTINGS_DESKTOPASSIGN_COUNTER = 0;
        public const string P_E_HOSTSETTINGS_ONDISCONNECTMODE = "OnDisconnectMode";
        public const uint P_D_HOSTSETTINGS_ONDISCONNECTMODE = 0;
        public const string P_E_HOSTSETTINGS_ONDISCONNECTTIMEOUT = "OnDisconnectTimeout";
        public const int P_D_HOSTSETTINGS_ONDISCONNECTTIMEOUT = 300;
        public const int P_D_HOSTSETTINGS_PORT = 0;


        public const int MIN_RESET_SESSION_TIMEOUT = 0;
        /// <summary>
        /// 30 * 24 * 3600 = 2,592,000, the number of seconds in 30 days. MAX_PERFROM_ACTION_AFTER
        /// uses the same bound, and both minimums are 0.
        /// </summary>
        public const int MAX_RESET_SESSION_TIMEOUT = 30 * 24 * 3600;
        public const int MIN_PERFROM_ACTION_AFTER = 0;
        public const int MAX_PERFROM_ACTION_AFTER = 30 * 24 * 3600;

        /// <summary>
        /// Codes for changing RD group membership: 1 adds a user and 2 removes one.
        /// </summary>
        public const int P_D_MANAGE_RDGROUP_ADD_USER = 1;
        public const int P_D_MANAGE_RDGROUP_REMOVE_USER = 2;

    }
}
