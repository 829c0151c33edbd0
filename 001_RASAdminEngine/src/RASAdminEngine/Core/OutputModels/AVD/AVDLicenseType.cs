/*
 * License type applied to AVD hosts; 0 leaves it unconfigured.
 */
namespace RASAdminEngine.Core.OutputModels.AVD
{
    public enum AVDLicenseType : uint
    {
        DoNotConfigure = 0,
        WindowsClient = 1,
        WindowsServer = 2,
    }
}
