/*
 * License types whose compatibility names alias current values; for example, Permanent and
 * Perpetual are both 1.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum LicenseType : uint
    {
        Perpetual = 1,
        Subscription = 2,
        SPLA = 3,
        ExtTrial = 4,
        Beta = 5,
        Trial = 6,

        //kept for backward compatibility
        Permanent = 1,
        PrePaid = 2,
        PostPaid = 3,
        LegacyTrial = 5,
        NormalTrial = 6,
        SaaS = 7,
        PerpetualUpgrade = 8
    }
}
