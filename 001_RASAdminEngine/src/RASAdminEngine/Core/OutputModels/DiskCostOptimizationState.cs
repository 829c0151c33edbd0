/*
 * Disk cost optimization progress: pending, success, restored original, or failure to optimize or
 * revert, numbered 0–5.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum DiskCostOptimizationState : uint
    {
        Disabled = 0,
        Pending = 1,
        Successful = 2,
        RestoredOriginal = 3,
        FailedToOptimize = 4,
        FailedToRevert = 5,
    };
}
