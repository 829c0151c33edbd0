/*
 * State codes 0-2; zero, the default, is Off.
 */
namespace RASAdminEngine.Core.OutputModels.ProviderSystemInfo {
    public enum HighAvailabilityState : uint {
        Off = 0,
        On_Pref = 1,
        On_Auto = 2
    }
}
