/*
 * Only one version, AWSEC2, at zero, the enum default.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum AWSEC2Version : uint {
        AWSEC2 = 0, //Default
    }
}
