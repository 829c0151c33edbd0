/*
 * Smart sizing codes: Disabled 0, Scale 1, Resize 2.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display
{
    public enum SmartSizing : uint
    {
        Disabled = 0,
        Scale = 1,
        Resize = 2,
    }
}
