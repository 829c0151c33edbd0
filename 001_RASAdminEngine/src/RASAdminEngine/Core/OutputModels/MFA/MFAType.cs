/*
 * Provider codes 1-11 with no zero member; RadiusType, TOTPType and MFAUsersType reuse these
 * numbers and names for their subsets.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum MFAType : uint {
        Deepnet = 1,
        SafeNet = 2,
        Radius = 3,
        AzureRadius = 4,
        DuoRadius = 5,
        FortiRadius = 6,
        TekRadius = 7,
        GAuthTOTP = 8,
        TOTP = 9,
        MicrosoftTOTP = 10,
        EmailOTP = 11,
    }
}
