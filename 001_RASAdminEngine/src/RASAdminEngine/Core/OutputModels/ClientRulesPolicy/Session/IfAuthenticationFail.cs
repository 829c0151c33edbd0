/*
 * Reaction codes 0-2 for a failed authentication; zero, the default, is Connect.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session {
    public enum IfAuthenticationFail : uint {
        Connect = 0,
        DoNotConnect = 1,
        Warn = 2,
    }
}
