/*
 * Token kinds MobileID 1 and QuickID 3; 0 and 2 are unnamed.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum TokenType : uint {
        MobileID = 1,
        QuickID = 3
    }
}
