/*
 * Two modes, Parallel 0 and Serial 1; zero is the default.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum HAMode : uint {
        Parallel = 0,
        Serial = 1,
    }
}
