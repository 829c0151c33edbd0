/*
 * Whether matching criteria deny (0) or allow (1) access.
 */
namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria
{
    public enum AccessType : uint
    {
        DenyCriteriaWhen,
        AllowCriteriaWhen
    };
}
