/*
 * A single process command, Kill, with the value 307.
 */
namespace RASAdminEngine.Processes.RDSProc
{
  public enum RDSProcessCmd : uint
  {
    Kill = 307, // 0x00000133
  }
}
