/*
 * Subset 8-11 of MFAType, sharing its numbers and names.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum MFAUsersType : uint {
        GAuthTOTP = 8,
        TOTP = 9,
        MicrosoftTOTP = 10,
        EmailOTP = 11,
    }
}
