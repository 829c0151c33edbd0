/*
 * Session mode codes 0-2; zero, the default, is Off.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session {
    public enum SessionMode : uint {
        Off = 0,
        Basic = 1,
        MachineLearning = 2
    }
}
