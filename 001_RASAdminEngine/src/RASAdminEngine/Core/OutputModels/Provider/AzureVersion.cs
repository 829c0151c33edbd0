/*
 * Only one version, Azure, at zero, the enum default.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum AzureVersion : uint {
        Azure = 0, //Default
    }
}
