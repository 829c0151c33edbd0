/*
 * Criterion match: value not in the list (0) or in it (1).
 */
namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria
{
    public enum MatchingModeType : uint
    {
        IsNotOneOfTheFollowing,
        IsOneOfTheFollowing
    };
}
