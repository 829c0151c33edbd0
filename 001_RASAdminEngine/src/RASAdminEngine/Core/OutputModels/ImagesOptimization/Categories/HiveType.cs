/*
 * Registry hive codes 0-3, kept as small indexes in this enum's own order.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    public enum HiveType : uint {
        HKEY_CURRENT_CONFIG = 0,
        HKEY_USERS = 1,
        HKEY_LOCAL_MACHINE = 2,
        HKEY_CLASSES_ROOT = 3,
    }
}
