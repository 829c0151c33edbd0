/*
 * Server object codes RDSHost 1, Provider 2 and AVDHostPool 88.
 */
namespace RASAdminEngine.Processes.PrintingScanningProc
{
  public enum PrintingScanningServerObjType : uint
  {
    RDSHost = 1,
    Provider = 2,
    AVDHostPool = 88, // 0x00000058
  }
}
