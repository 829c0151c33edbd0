/*
 * Scanner redirection scope: All 0, SpecificOnly 1.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session {
    public enum RedirectScanner : uint {
        All = 0,
        SpecificOnly = 1
    }
}
