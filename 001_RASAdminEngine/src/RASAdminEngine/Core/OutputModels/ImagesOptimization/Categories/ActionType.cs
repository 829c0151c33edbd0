/*
 * Change kinds 0-2: Add, Modify, Delete, with Add as zero.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    public enum ActionType : uint {
        Add = 0,
        Modify = 1,
        Delete = 2,
    }
}
