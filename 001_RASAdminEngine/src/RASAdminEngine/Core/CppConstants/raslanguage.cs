/*
 * Numeric language codes, from 0 (system default) through 12 (Dutch), plus range bounds and the
 * element name used when a language setting is stored. The redundancy range and the client range
 * share English as their lower bound but end at different languages.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class raslanguages
    {
        public const int V_LANG_DEFAULT = 0; // system default (not recommended because currently our system layout follows OS layout)
        public const int V_LANG_ENGLISH = 1;
        public const int V_LANG_GERMAN = 2;
        public const int V_LANG_JAPANESE = 3;
        public const int V_LANG_RUSSIAN = 4;
        public const int V_LANG_FRENCH = 5;
        public const int V_LANG_SPANISH = 6;
        public const int V_LANG_ITALIAN = 7;
        public const int V_LANG_PORTUGUESE = 8;
        public const int V_LANG_CHINESESIMPLIFIED = 9;
        public const int V_LANG_CHINESETRADITIONAL = 10;
        public const int V_LANG_KOREAN = 11;
        public const int V_LANG_DUTCH = 12;

        public const int V_LANG_REDUNDANCY_MIN = V_LANG_ENGLISH;
        /// <summary>
        /// The redundancy range stops at Korean (11), so Dutch (12) is inside the client range but
        /// outside this one.
        /// </summary>
        public const int V_LANG_REDUNDANCY_MAX = V_LANG_KOREAN;

        public const int V_LANG_CLIENT_MIN = V_LANG_ENGLISH;
        public const int V_LANG_CLIENT_MAX = V_LANG_DUTCH;
        /// <summary>
        /// Worked: 12 - 1 + 1 = 12 client languages, English through Dutch; the default 0 lies
        /// outside the client range.
        /// </summary>
        public const int V_LANG_CLIENT_COUNT = V_LANG_CLIENT_MAX - V_LANG_CLIENT_MIN + 1;

        public const string P_E_LANGAUGE = "Lang";
        /// <summary>
        /// The stored default is 0, the system default, which is below both the redundancy minimum
        /// and the client minimum.
        /// </summary>
        public const int P_D_LANGUAGE = V_LANG_DEFAULT;

        public const string REMOTESETT_XML_LANGUAGE = "Lang";
    }
}
