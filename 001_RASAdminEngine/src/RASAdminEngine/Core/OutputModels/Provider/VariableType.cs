/*
 * Variable kinds: Regular 0, Secure 1.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum VariableType : uint {
        Regular = 0,
        Secure = 1,
    }
}
