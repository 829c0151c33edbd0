/*
 * Client interface style codes 0-2, with Modern as the zero default.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions {
    public enum UIType : uint {
        Modern = 0,
        Classic = 1,
        User = 2,
    }
}
