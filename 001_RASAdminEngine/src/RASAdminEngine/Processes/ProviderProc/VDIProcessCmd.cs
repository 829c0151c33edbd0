/*
 * A single process command, Kill, with the value 4.
 */
namespace RASAdminEngine.Processes.ProviderProc
{
  public enum VDIProcessCmd : uint
  {
    Kill = 4,
  }
}
