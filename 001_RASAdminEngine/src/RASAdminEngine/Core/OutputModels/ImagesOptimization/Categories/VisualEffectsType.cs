/*
 * Visual effect presets 0-3, with LetWindowsChooseWhatsBest as zero and Custom as 3.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    public enum VisualEffectsType : uint {
        LetWindowsChooseWhatsBest = 0,
        AdjustForBestAppearance = 1,
        AdjustForBestPerformance = 2,
        Custom = 3,
    }
}
