/*
 * Connection bar display codes 0-2; zero, the default, is DoNotShow.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display
{
    public enum ConnectionBar : uint
    {
        DoNotShow = 0,
        ShowPinned = 1,
        ShowUnPinned = 2
    }
}
