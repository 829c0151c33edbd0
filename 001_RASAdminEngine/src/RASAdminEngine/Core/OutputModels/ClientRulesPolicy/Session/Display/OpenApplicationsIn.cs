/*
 * Tab choice for opened applications: SameTab 0, NewTab 1.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display
{
    public enum OpenApplicationsIn : uint
    {
        SameTab = 0,
        NewTab = 1,
    }
}
