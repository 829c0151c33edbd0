/*
 * Session commands; SendMsg is 1, LogOff is 2 and Disconnect is 3, unlike the 300-range RDS codes.
 */
namespace RASAdminEngine.Processes.ProviderProc
{
  public enum VDISessionCmd : uint
  {
    LogOff = 2,
    SendMsg = 1,
    Disconnect = 3,
  }
}
