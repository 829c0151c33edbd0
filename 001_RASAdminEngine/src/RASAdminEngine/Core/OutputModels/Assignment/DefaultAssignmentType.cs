/*
 * Default assignment outcome: Deny is 0 and Allow is 1.
 */
namespace RASAdminEngine.Core.OutputModels.Assignment
{
    public enum DefaultAssignmentType : uint
    {
        Deny,
        Allow
    }
}
