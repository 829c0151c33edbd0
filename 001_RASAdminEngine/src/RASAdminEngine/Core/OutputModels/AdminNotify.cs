/*
 * How administrators are notified: no notification (0) or email (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum AdminNotify : uint
    {
        None = 0,
        Email = 1
    };
}
