/*
 * Only one version, CustomProvider, at zero, the enum default.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum CustomProviderVersion : uint {
        CustomProvider = 0, //Default
    }
}
