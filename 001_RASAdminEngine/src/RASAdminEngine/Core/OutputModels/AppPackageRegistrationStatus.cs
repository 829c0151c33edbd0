/*
 * Staging result of an app package. NotApplied uses 0xFFFFFFFF, while real outcomes run from 0 to
 * 3.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum AppPackageRegistrationStatus : uint
    {
        NotApplied = 0xFFFFFFFF,
        ImageMountingFailed = 0x00000000,
        StagingFailed = 0x00000001,
        StagingSuccessful = 0x00000002,
        Unsupported = 0x00000003,
    }
}
