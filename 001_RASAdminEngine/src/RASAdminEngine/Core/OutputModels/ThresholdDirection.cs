/*
 * Threshold trigger direction: rises above (1) or lowers below (2); 0 has no member.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum ThresholdDirection : uint
    {
        RisesAbove = 1,
        LowersBelow = 2
    }
}
