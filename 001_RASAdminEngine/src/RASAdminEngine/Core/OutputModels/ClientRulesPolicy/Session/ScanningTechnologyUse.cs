/*
 * Scanning technology codes; WIAandTWAIN 3 equals WIA 1 | TWAIN 2 numerically.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session {
    public enum ScanningTechnologyUse : uint {
        None = 0,
        WIA = 1,
        TWAIN = 2,
        WIAandTWAIN = 3,
    }
}
