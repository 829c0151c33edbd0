/*
 * Keyboard layouts keyed by fixed numeric codes, so stored values are these numbers, not ordinal
 * positions.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions
{
    public enum KeyboardLayout : uint
    {
        ChineseSimplified   = 2052,
        ChineseTraditional  = 1028,
        Dutch               = 1043,
        /// <summary>
        /// Regional variants differ from their base language by multiples of 1024; for example,
        /// EnglishUS is 1033 and EnglishUK is 2057, while French is 1036 and FrenchCanada is 3084.
        /// </summary>
        EnglishUK           = 2057,
        EnglishUS           = 1033,
        French              = 1036,
        FrenchBelgium       = 2060,
        FrenchCanada        = 3084,
        FrenchSwitzerland   = 4108,
        German              = 1031,
        GermanSwitzerland   = 2055,
        Italian             = 1040,
        Japanese            = 1041,
        Korean              = 1042,
        Maltese             = 1082,
        NorwegianNynorsk    = 2068,
        PortugueseBrazil    = 1046,
        Portuguese          = 2070,
        Russian             = 1049,
        Spanish             = 1034,
        Swedish             = 1053
    }
}
