/*
 * Scheduled action pending on a server, from None (0) to Shutdown (3).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum PendingScheduleType : uint
    {
        None,
        DisabledState,
        Reboot,
        Shutdown,
    }
}
