/*
 * A single command code, CancelSchedule, with the value 311.
 */
namespace RASAdminEngine.Processes.AVDProc.AVDHostProc
{
  public enum AVDCommand : uint
  {
    CancelSchedule = 311, // 0x00000137
  }
}
