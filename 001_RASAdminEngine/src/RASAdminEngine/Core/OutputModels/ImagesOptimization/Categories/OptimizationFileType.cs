/*
 * Optimization item kind: Folder 0, Task 1.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    public enum OptimizationFileType : uint {
        Folder = 0,
        Task = 1,
    }
}
