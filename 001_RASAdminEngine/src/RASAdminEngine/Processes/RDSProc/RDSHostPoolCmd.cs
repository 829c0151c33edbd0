/*
 * Four command names that all equal 311. Because they are the same value, comparisons cannot tell
 * them apart, and ToString returns just one of the names.
 */
namespace RASAdminEngine.Processes.RDSProc
{
  public enum RDSHostPoolCmd : uint
  {
    CancelSchedule = 311, // 0x00000137
    CancelDisabledState = 311, // 0x00000137
    CancelPendingReboot = 311, // 0x00000137
    CancelPendingShutdown = 311, // 0x00000137
  }
}
