/*
 * Collects constants used across many kinds of settings. It has generic keys such as ID, name,
 * description, priority and enabled, with their defaults. It has numeric codes for IP version,
 * scan technology, colour depth, RDP language and multi-monitor mode, keys for persistence
 * records, login hint texts per language, and import/export markers. Every member is const, so
 * values are compiled into the code that uses them. Several keys repeat the same string under
 * different names, so those names address the same stored entry.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class GenericConsts
    {
        // general/unspecific properties
        public const string P_E_ID = "ID";
        public const string P_E_NEXT_ID = "NextID";
        /// <summary>
        /// -1 is an int and 0 is a uint. Use the one whose type matches the target field, since -1
        /// cannot convert implicitly to uint.
        /// </summary>
        public const int P_D_ID_MINUS1 = -1;
        public const uint P_D_ID_ZERO = 0;
        public const string P_E_SITEID = "SiteID";
        public const string P_E_NAME = "Name";
        public const string P_D_NAME = "";
        public const string P_E_SERVER = "Server";
        public const string P_E_DESC = "Desc";
        public const string P_E_DESCRIPTION = "Description";
        public const string P_D_DESCRIPTION = "";
        public const string P_E_PRIORITY = "Priority";
        public const uint P_D_PRIORITY = 0;
        public const string P_E_ENABLED = "Enabled";
        public const bool P_D_ENABLED = true;
        /// <summary>
        /// A printf-style pattern with a %d placeholder. Item 3, for example, becomes item_3. C#
        /// string.Format does not recognise %d, so the placeholder has to be replaced explicitly.
        /// </summary>
        public const string P_E_ITEM = "item_%d";

        public const string P_E_STATE = "State";

        public const string P_E_DOMAIN = "Domain";
        public const string P_D_DOMAIN = "";

        /// <summary>
        /// 0, 1 and 2 stand for IPv4, IPv6 and both. GatewayConsts.P_E_GW_V_IPv4 uses the same 0.
        /// </summary>
        public const int IP_V_4 = 0;
        public const int IP_V_6 = 1;
        public const int IP_V_BOTH = 2;

        public const int S_V_SCAN_TECHNOLOGY_NONE = 0;
        public const int S_V_SCAN_TECHNOLOGY_WIA = 1;
        public const int S_V_SCAN_TECHNOLOGY_TWAIN = 2;
        /// <summary>
        /// BOTH is 3, which equals WIA 1 plus TWAIN 2. The default is TWAIN.
        /// </summary>
        public const int S_V_SCAN_TECHNOLOGY_BOTH = 3;
        public const int S_D_SCAN_TECHNOLOGY = S_V_SCAN_TECHNOLOGY_TWAIN;

        /// <summary>
        /// These values are ordinal positions, not bit counts. 24-bit colour is stored as 3, for
        /// example, and client-specified as 5.
        /// </summary>
        public const int TYPE_COLOR_DEPTH_8 = 0;
        public const int TYPE_COLOR_DEPTH_15 = 1;
        public const int TYPE_COLOR_DEPTH_16 = 2;
        public const int TYPE_COLOR_DEPTH_24 = 3;
        public const int TYPE_COLOR_DEPTH_32 = 4;
        public const int TYPE_COLOR_DEPTH_CLIENT_SPEC = 5;

        /// <summary>
        /// Each language has a distinct, non-sequential number. Code must use the named constants,
        /// since these values do not form a range that can be looped over.
        /// </summary>
        public const int V_RDPLANG_CHINESESIMPLIFIED = 2052;
        public const int V_RDPLANG_CHINESETRADITIONAL = 1028;
        public const int V_RDPLANG_DUTCH = 1043;
        public const int V_RDPLANG_ENGLISHUK = 2057;
        public const int V_RDPLANG_ENGLISHUS = 1033;
        public const int V_RDPLANG_FRENCH = 1036;
        public const int V_RDPLANG_FRENCHCANADA = 3084;
        public const int V_RDPLANG_FRENCHBELGIUM = 2060;
        public const int V_RDPLANG_FRENCHSWITZERLAND = 4108;
        public const int V_RDPLANG_GERMAN = 1031;
        public const int V_RDPLANG_GERMANSWITZERLAND = 2055;
        public const int V_RDPLANG_ITALIAN = 1040;
        public const int V_RDPLANG_JAPANESE = 1041;
        public const int V_RDPLANG_KOREAN = 1042;
        public const int V_RDPLANG_MALTESE = 1082;
        public const int V_RDPLANG_NORWEGIANNYNORSK = 2068;
        public const int V_RDPLANG_PORTUGUESEBRAZIL = 1046;
        public const int V_RDPLANG_PORTUGUESE = 2070;
        public const int V_RDPLANG_RUSSIAN = 1049;
        public const int V_RDPLANG_SPANISH = 1034;
        public const int V_RDPLANG_SWEDISH = 1053;

        // Application properties
        // S_P_ for "Shared Property".

        public const string S_P_PASSWORDUNICODE = "PassUnicode";

        public const string P_E_ALLOW_MULTI_MONITOR = "AllowMultiMonitor";
        /// <summary>
        /// Zero means enable and one means disable, the reverse of reading 0 as false. The default,
        /// 2, defers to client settings.
        /// </summary>
        public const int P_V_MM_ENABLE = 0;
        public const int P_V_MM_DISABLE = 1;
        public const int P_V_MM_USECLIENTSETTINGS = 2;
        public const int P_D_ALLOW_MULTI_MONITOR = P_V_MM_USECLIENTSETTINGS;

        // host id of host that was last used
        // (saved to disk)
        public const string P_E_HOST_ID = "HostID";
        public const string P_E_TEMPLATE_ID = "TemplateID";
        public const string P_E_GUEST_ID = "GuestID";
        public const string P_E_GUEST_NAME = "GuestName";
        public const string P_E_HOST_NAME = "HostName";
        public const string P_E_NPOOL_ID = "NPoolID";

        // TemplateID for autocreation (-1, if no autocreation)
        public const int P_D_TEMPLATEID = -1;

        // TemplateID for AppPlay... (VDI)
        public const int P_D_VDI_TEMPLATE_ID = -1;

        /// <summary>
        /// A guest selection is 0 and a template selection is 1.
        /// </summary>
        public const int P_V_VDI_SELECTEDGUEST_TYPE_GUEST = 0;
        public const int P_V_VDI_SELECTEDGUEST_TYPE_TEMPLATE = 1;

        /// <summary>
        /// The key string is Typ, not Type. The default 0x0 is plain zero.
        /// </summary>
        public const string P_E_TYPE = "Typ";
        public const int P_D_TYPE = 0x0;
        /// <summary>
        /// Most persistence keys repeat generic strings. ID, HostID, GuestName, HostName, State and
        /// GuestID equal P_E_ID, P_E_HOST_ID, P_E_GUEST_NAME, P_E_HOST_NAME, P_E_STATE and
        /// P_E_GUEST_ID. Template and pool instead use TemplID and PoolID, which differ from
        /// TemplateID and NPoolID.
        /// </summary>
        public const string P_E_PERSINFO_ID = "ID";
        public const string P_E_PERSINFO_HOSTID = "HostID";
        public const string P_E_PERSINFO_LASTUSED = "LastUsed";
        public const string P_E_PERSINFO_TIMECREATED = "TimeCreated";
        public const string P_E_PERSINFO_USERNAME = "User";
        public const string P_E_PERSINFO_GUESTNAME = "GuestName";
        public const string P_E_PERSINFO_HOSTNAME = "HostName";
        public const string P_E_PERSINFO_STATE = "State";
        public const string P_E_PERSINFO_GUESTID = "GuestID";
        public const string P_E_PERSINFO_TEMPLID = "TemplID";
        public const string P_E_PERSINFO_POOLID = "PoolID";
        public const string P_E_PERSINFO_PERSISTENCETYPE = "PersistenceType";

        // property "IconID" moved here from GrantedObjPageConsts.
        public const string P_E_ICONID = "IconID";
        /// <summary>
        /// Both icon IDs default to -1 through P_D_ID_MINUS1, so changing that constant moves both
        /// defaults.
        /// </summary>
        public const int P_D_ICONID = P_D_ID_MINUS1;
        public const string P_E_HDICONID = "HDIconID";
        public const int P_D_HDICONID = P_D_ID_MINUS1;

        // Login screen labels
        public const string P_K_LANG_ENGLISH = "en_US";
        /// <summary>
        /// Language keys put an underscore between language and region, as in en_US. Each key is
        /// followed by that language's user hint and password hint.
        /// </summary>
        public const string P_D_INPUTPROMPT_ENGLISH_USERHINT = "user@domain";
        public const string P_D_INPUTPROMPT_ENGLISH_PASSWORDHINT = "Password";
        public const string P_K_LANG_GERMAN = "de_DE";
        /// <summary>
        /// The German, Portuguese, Spanish, Chinese, Korean and Japanese hints contain non-ASCII
        /// characters, so the source encoding must preserve them.
        /// </summary>
        public const string P_D_INPUTPROMPT_GERMAN_USERHINT = "benutzer@domän";
        public const string P_D_INPUTPROMPT_GERMAN_PASSWORDHINT = "Passwort";
        public const string P_K_LANG_PORTUGUESE = "pt_BR";
        public const string P_D_INPUTPROMPT_PORTUGUESE_USERHINT = "usuário@domínio";
        public const string P_D_INPUTPROMPT_PORTUGUESE_PASSWORDHINT = "Senha";
        public const string P_K_LANG_CHINESESIMPLIFIED = "zh_CN";
        /// <summary>
        /// The Chinese, Korean and Dutch user hints reuse the English text user@domain. The Dutch
        /// password hint is all lower case.
        /// </summary>
        public const string P_D_INPUTPROMPT_CHINESESIMPLIFIED_USERHINT = "user@domain";
        public const string P_D_INPUTPROMPT_CHINESESIMPLIFIED_PASSWORDHINT = "密码";
        public const string P_K_LANG_CHINESETRADITIONAL = "zh_TW";
        public const string P_D_INPUTPROMPT_CHINESETRADITIONAL_USERHINT = "user@domain";
        public const string P_D_INPUTPROMPT_CHINESETRADITIONAL_PASSWORDHINT = "密碼";
        public const string P_K_LANG_KOREAN = "ko_KR";
        public const string P_D_INPUTPROMPT_KOREAN_USERHINT = "user@domain";
        public const string P_D_INPUTPROMPT_KOREAN_PASSWORDHINT = "비밀번호";
        public const string P_K_LANG_SPANISH = "es_ES";
        public const string P_D_INPUTPROMPT_SPANISH_USERHINT = "usuario@dominio";
        public const string P_D_INPUTPROMPT_SPANISH_PASSWORDHINT = "Contraseña";
        public const string P_K_LANG_ITALIAN = "it_IT";
        public const string P_D_INPUTPROMPT_ITALIAN_USERHINT = "utente@dominio";
        public const string P_D_INPUTPROMPT_ITALIAN_PASSWORDHINT = "Password";
        public const string P_K_LANG_FRENCH = "fr_FR";
        public const string P_D_INPUTPROMPT_FRENCH_USERHINT = "utilisateur@domaine";
        public const string P_D_INPUTPROMPT_FRENCH_PASSWORDHINT = "Mot de passe";
        public const string P_K_LANG_DUTCH = "nl_NL";
        public const string P_D_INPUTPROMPT_DUTCH_USERHINT = "user@domain";
        public const string P_D_INPUTPROMPT_DUTCH_PASSWORDHINT = "password";
        public const string P_K_LANG_JAPANESE = "ja_JP";
        public const string P_D_INPUTPROMPT_JAPANESE_USERHINT = "ユーザー@ドメイン";
        public const string P_D_INPUTPROMPT_JAPANESE_PASSWORDHINT = "パスワード";

        /////////////////////////////////////////////////////////////
        // Import / Export related stuff

        // this string has to be equal for gateways + clients (regardless of language!)
        public const string STR_EXPORTINFOBLOCK_MARK = "#";

        public const string STR_XML_EXPORTINFO = "exportinfo";

        public const string P_E_REPLICATE = "Replicate";
        /// <summary>
        /// Replication defaults to true.
        /// </summary>
        public const bool P_D_REPLICATE = true;

        public const string P_E_TAGS = "Tags";
        /// <summary>
        /// Tag values have to match exactly as written, so Pre-production keeps its hyphen and
        /// capital P.
        /// </summary>
        public const string P_V_PRODUCTION = "Production";
        public const string P_V_PREPRODUCTION = "Pre-production";
        public const string P_V_CUSTOM = "Custom";

        /// <summary>
        /// The base version is an int, while the two zero values are uint. When a C# comparison
        /// mixes int and uint, both sides are promoted to long.
        /// </summary>
        public const int V_TEMPLATE_VERSION_BASE = 1;
        public const uint V_TEMPLATE_VERSION_NONE = 0;
        public const uint V_TEMPLATE_TAG_NONE = 0;
    }
}
