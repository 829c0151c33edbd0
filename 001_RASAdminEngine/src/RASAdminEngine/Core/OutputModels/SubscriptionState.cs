/*
 * Subscription license state, from Unknown (0) to NormalTrial (5).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum SubscriptionState : uint
    {
        Unknown,
        Available,
        PostPaid,
        InUse,
        LegacyTrial,
        NormalTrial,
    };
}
