/*
 * Session commands numbered 300 to 302: LogOff, SendMsg and Disconnect.
 */
namespace RASAdminEngine.Processes.RDSProc
{
  public enum RDSSessionCmd : uint
  {
    LogOff = 300, // 0x0000012C
    SendMsg = 301, // 0x0000012D
    Disconnect = 302, // 0x0000012E
  }
}
