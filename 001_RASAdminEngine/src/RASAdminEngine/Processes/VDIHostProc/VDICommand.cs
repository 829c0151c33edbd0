/*
 * A single command code, CancelSchedule, with the value 311.
 */
namespace RASAdminEngine.Processes.VDIHostProc
{
  public enum VDICommand : uint
  {
    CancelSchedule = 311, // 0x00000137
  }
}
