/*
 * Defender ATP switch: 0 turns it off, 1 on.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    public enum WindowsDefenderATPEnable : uint {
        TurnOffWindowsDefenderATP = 0,
        TurnOnWindowsDefenderATP = 1
    }
}
