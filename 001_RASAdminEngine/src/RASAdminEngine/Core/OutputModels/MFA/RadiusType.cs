/*
 * Subset 3-7 of MFAType, sharing its numbers and names.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum RadiusType : uint {
        Radius = 3,
        AzureRadius = 4,
        DuoRadius = 5,
        FortiRadius = 6,
        TekRadius = 7
    }
}
