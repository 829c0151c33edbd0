/*
 * Which monitors a session uses: Primary 0, All 1, Selected 2.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display
{
    public enum DisplayConfig : uint
    {
        Primary = 0,
        All = 1,
        Selected = 2
    }
}
