/*
 * A single command code, LogOff, with the value 64.
 */
namespace RASAdminEngine.Processes.AdminSessionProc
{
  public enum RASAdminSessionProcessCmd : uint
  {
    LogOff = 64, // 0x00000040
  }
}
