/*
 * Registry value types 0-4; inside this namespace the name ValueType resolves to this enum, not
 * System.ValueType.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    public enum ValueType : uint {
        REG_SZ = 0 ,
        REG_DWORD = 1,
        REG_QWORD = 2,
        REG_MULTI_SZ = 3,
        REG_EXPAND_SZ = 4,
    }
}
