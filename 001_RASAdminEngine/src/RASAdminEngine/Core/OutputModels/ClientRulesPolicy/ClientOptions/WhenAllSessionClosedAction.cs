/*
 * Action taken once every session closes; zero, the default value, is Nothing.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions {
    public enum WhenAllSessionClosedAction : uint {
        Nothing = 0,
        LockWorkstation = 1,
        LogOff = 2
    }
}
