/*
 * Z-order mode codes; only 0 and 0x04 are named, and 1-3 have no member.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display
{
    public enum ZOrderMode : uint
    {
        Disabled = 0,
        ImprovedHeuristic = 0x04
    }
}
