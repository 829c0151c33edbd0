/*
 * Image codes numbered 100 to 105 rather than from zero, so default 0 has no name.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum ImageType : uint {
        Alert = 100,
        Message = 101,
        Email = 102,
        Call = 103,
        Chat = 104,
        Flag = 105,
    }
}
