/*
 * Universal printing scope: All 0, DefaultOnly 1, SpecificOnly 2.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session {
    public enum UniversalPrinting : uint {
        All = 0,
        DefaultOnly = 1,
        SpecificOnly = 2,
    }
}
