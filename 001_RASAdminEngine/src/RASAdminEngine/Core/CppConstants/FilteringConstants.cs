/*
 * Holds names and defaults for filtering rules. It covers which object types a user filter
 * selects, per-criterion on/off flags and match modes, the sub-entry names inside each filter set,
 * per-client-OS flags, and the codes for user-filter modes and account types. Many defaults are
 * defined by reference to a value constant, so changing that value moves every default built from
 * it. Two well-known Windows SIDs are also included.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class FilteringConsts
    {
        public const int OBJTYPE_USERS_GROUP = 0;
        public const int OBJTYPE_USERS = 1;
        public const int OBJTYPE_GROUP = 2;


        // Registry Keys
        public const string P_E_OBJTYPESEL = "ObjTypeSelection";
        /// <summary>
        /// The default is 0, the users-and-groups choice.
        /// </summary>
        public const int P_D_OBJTYPESEL = OBJTYPE_USERS_GROUP;

        /// <summary>
        /// This entry's default is 2, the same number as USERFILTER_MODE_SID further down. The two
        /// constants are declared separately, though, so changing one does not change the other.
        /// </summary>
        public const string P_E_FILTERINGBROWSEMODE = "LDAP";
        public const int P_V_FILTERINGBROWSEMODE_SID = 2;
        public const int P_D_FILTERINGBROWSEMODE = P_V_FILTERINGBROWSEMODE_SID;

        public const string P_E_FLT_USER = "Flt_User";
        public const string P_E_FLT_CLIENT = "Flt_Client";
        public const string P_E_FLT_IP = "Flt_IP";
        public const string P_E_FLT_MAC = "Flt_MAC";
        public const string P_E_FLT_GW = "Flt_GW";
        public const string P_E_FLT_OS = "Flt_OS";
        public const string P_E_FLT_THEME = "Flt_Theme";
        /// <summary>
        /// Every one of the seven criterion flags defaults to false.
        /// </summary>
        public const bool P_D_FLT_USER = false;
        public const bool P_D_FLT_CLIENT = false;
        public const bool P_D_FLT_IP = false;
        public const bool P_D_FLT_MAC = false;
        public const bool P_D_FLT_GW = false;
        public const bool P_D_FLT_OS = false;
        public const bool P_D_FLT_THEME = false;

        /// <summary>
        /// All seven match-mode defaults are set from this one constant. Changing it from true
        /// flips every one of them at once.
        /// </summary>
        public const bool P_V_FLT_MATCHMODE_ONEOF = true;
        public const string P_E_FLT_MATCHMODE_USER = "Flt_MatchModeUser";
        public const string P_E_FLT_MATCHMODE_CLIENT = "Flt_MatchModeClient";
        public const string P_E_FLT_MATCHMODE_IP = "Flt_MatchModeIP";
        public const string P_E_FLT_MATCHMODE_MAC = "Flt_MatchModeMAC";
        public const string P_E_FLT_MATCHMODE_GW = "Flt_MatchModeGW";
        public const string P_E_FLT_MATCHMODE_OS = "Flt_MatchModeOS";
        public const string P_E_FLT_MATCHMODE_THEME = "Flt_MatchModeTheme";
        public const bool P_D_FLT_MATCHMODE_USER = P_V_FLT_MATCHMODE_ONEOF;
        public const bool P_D_FLT_MATCHMODE_CLIENT = P_V_FLT_MATCHMODE_ONEOF;
        public const bool P_D_FLT_MATCHMODE_IP = P_V_FLT_MATCHMODE_ONEOF;
        public const bool P_D_FLT_MATCHMODE_MAC = P_V_FLT_MATCHMODE_ONEOF;
        public const bool P_D_FLT_MATCHMODE_GW = P_V_FLT_MATCHMODE_ONEOF;
        public const bool P_D_FLT_MATCHMODE_OS = P_V_FLT_MATCHMODE_ONEOF;
        public const bool P_D_FLT_MATCHMODE_THEME = P_V_FLT_MATCHMODE_ONEOF;

        /// <summary>
        /// USER_NAME and CLIENT_NAME are both "Name", so the string alone does not tell which
        /// filter set an entry belongs to.
        /// </summary>
        public const string P_E_FLT_USER_SET = "User";
        public const string P_E_FLT_USER_NAME = "Name";
        public const string P_E_FLT_USER_TYPE = "TYPE";
        public const string P_E_FLT_IP_SET = "IP";
        public const string P_E_FLT_IPV6_SET = "IPv6";
        public const string P_E_FLT_IP_FROM = "From";
        public const string P_E_FLT_IP_TO = "To";
        public const string P_E_FLT_CLIENT_SET = "Client";
        public const string P_E_FLT_CLIENT_NAME = "Name";
        public const string P_E_FLT_MAC_SET = "MAC";
        public const string P_E_FLT_SITE_SET = "Site";
        public const string P_E_FLT_GW_SET = "GW";
        public const string P_E_FLT_THEME_SET = "Theme";

        /// <summary>
        /// All nine client-OS flags default to true.
        /// </summary>
        public const string P_E_FLT_OS_WIN = "win";
        public const bool P_D_FLT_OS_WIN = true;
        public const string P_E_FLT_OS_LINUX = "linux";
        public const bool P_D_FLT_OS_LINUX = true;
        public const string P_E_FLT_OS_MAC = "mac";
        public const bool P_D_FLT_OS_MAC = true;
        public const string P_E_FLT_OS_ANDROID = "droid";
        public const bool P_D_FLT_OS_ANDROID = true;
        public const string P_E_FLT_OS_IOS = "ios";
        public const bool P_D_FLT_OS_IOS = true;
        public const string P_E_FLT_OS_HTML5 = "html5";
        public const bool P_D_FLT_OS_HTML5 = true;
        public const string P_E_FLT_OS_CHROME = "chrome";
        public const bool P_D_FLT_OS_CHROME = true;
        public const string P_E_FLT_OS_WYSE = "wyse";
        public const bool P_D_FLT_OS_WYSE = true;
        public const string P_E_FLT_OS_WEBPORTAL = "webportal";
        public const bool P_D_FLT_OS_WEBPORTAL = true;

        public const string P_E_FLT_ALLOW = "allow";
        public const bool P_D_FLT_ALLOW = true;

        public const string P_E_RULES = "rules";
        public const string P_E_RULE = "rule";
        public const string P_E_RULE_DEF_ALLOW = "def_allow";
        public const bool P_D_RULE_DEF_ALLOW = true;

        /// <summary>
        /// Modes 0 and 1 carry a DEPRECATED suffix. Mode 2 equals the browse-mode default above,
        /// but through a separate constant.
        /// </summary>
        public const int USERFILTER_MODE_LDAP_DEPRECATED = 0;
        public const int USERFILTER_MODE_WINNT_DEPRECATED = 1;
        public const int USERFILTER_MODE_SID = 2;
        public const int USERFILTER_MODE_NONE = 3;

        /// <summary>
        /// These account-type codes run from 0 to 4, with 0 used for an unknown type.
        /// </summary>
        public const int USERFILTER_TYPE_UNKNOWN = 0;
        public const int USERFILTER_TYPE_USER = 1;
        public const int USERFILTER_TYPE_GROUP = 2;
        public const int USERFILTER_TYPE_FSP = 3;
        public const int USERFILTER_TYPE_COMPUTER = 4;

        /// <summary>
        /// S-1-1-0 is the well-known Windows SID of the Everyone group, and S-1-5-11 is that of
        /// Authenticated Users. Both are fixed on every Windows system, so they can be compared as
        /// plain strings.
        /// </summary>
        public const string USERFILTER_SID_EVERYONE = "S-1-1-0";
        public const string USERFILTER_SID_AUTHENTICATEDUSERS = "S-1-5-11";
    }
}
