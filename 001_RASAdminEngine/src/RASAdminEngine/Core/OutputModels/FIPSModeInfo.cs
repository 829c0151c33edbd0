/*
 * FIPS state reported for a component, from Disabled (0) to FIPSNotupported (3).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum FIPSModeInfo : uint
    {
        Disabled = 0,
        FIPS_140_2 = 1,
        FIPSEncryptionFailed = 2,
        FIPSNotupported = 3,
    };
}
