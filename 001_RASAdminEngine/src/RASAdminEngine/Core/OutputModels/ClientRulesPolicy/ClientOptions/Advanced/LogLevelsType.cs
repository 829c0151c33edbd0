/*
 * Log level codes where Standard 3, Extended 4 and Verbose 5 rise in order.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions.Advanced {
    public enum LogLevelsType : uint {
        Extended = 4,
        Standard = 3,
        Verbose = 5,
    }
}
