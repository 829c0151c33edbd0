/*
 * Package removal mode: AllExcept 0, FollowingPkgs 1.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    public enum RemoveType : uint {
        AllExcept = 0,
        FollowingPkgs = 1,
    }
}
