/*
 * Colour depth codes 0-4; the stored number is an index, not the bit count.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display {
    public enum SettingsColorDepth : uint {
        Colors256 = 0,
        HighColor15Bit = 1,
        HighColor16Bit = 2,
        TrueColor24Bit = 3,
        HighestQuality32Bit = 4,
    }
}
