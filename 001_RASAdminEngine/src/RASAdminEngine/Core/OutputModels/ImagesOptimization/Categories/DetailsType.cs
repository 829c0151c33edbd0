/*
 * Details kind: Predefined 0, Custom 1.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    public enum DetailsType : uint {
        Predefined = 0,
        Custom = 1,
    }
}
