/*
 * Optimization mode: Automatic 0, Manual 1.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization {
    public enum OptimizationTypeEnum : uint {
        Automatic = 0x00,
        Manual = 0x01
    }
}
