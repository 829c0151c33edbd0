/*
 * Host login status; Enabled is 0 here, but it is 1 in LogonStatus.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum SessionLoginStatus : uint
    {
        Enabled                 = 0,
        Disabled                = 1,
        DrainMode               = 2,
        DrainUntilReboot        = 3,
    };
}
