/*
 * Subset 8-10 of MFAType, sharing its numbers and names.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum TOTPType : uint {
        GAuthTOTP = 8,
        TOTP = 9,
        MicrosoftTOTP = 10
    }
}
