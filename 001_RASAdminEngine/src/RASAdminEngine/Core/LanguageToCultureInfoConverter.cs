/*
 * Maps the Language enum to a fixed locale name and returns the matching CultureInfo, with English
 * and any unlisted value both falling back to en-GB.
 */
using RASAdminEngine.Core.OutputModels;
using System.Globalization;

namespace RASAdminEngine.Core
{
    internal static class LanguageToCultureInfoConverter
    {
        private static string ConvertLanguageToLocaleCode(Language language)
        {
            switch (language)
            {
                case Language.English:
                    return "en-GB";
                case Language.French:
                    return "fr-FR";
                case Language.German:
                    return "de-DE";
                case Language.Japanese:
                    return "ja-JP";
                case Language.Spanish:
                    return "es-ES";
                case Language.Italian:
                    return "it-IT";
                case Language.Portuguese:
                    return "pt-PT";
                case Language.ChineseSimplified:
                    return "zh-CN";
                case Language.ChineseTraditional:
                    return "zh-CHT";
                case Language.Korean:
                    return "ko-KR";
                // Catches enum values that have no case, including numbers cast to Language, so
                // the lookup always receives a name.
                default:
                    return "en-GB";
            }
        }

        public static CultureInfo ConvertLanguageToCultureInfo(Language language)
        {
            // GetCultureInfo returns a cached read-only CultureInfo and throws
            // CultureNotFoundException if the runtime does not know the name.
            return CultureInfo.GetCultureInfo(ConvertLanguageToLocaleCode(language));
        }
    }
}
