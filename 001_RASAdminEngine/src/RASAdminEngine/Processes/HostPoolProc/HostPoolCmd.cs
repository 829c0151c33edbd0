/*
 * Host pool commands; RecreateHosts is 3 and CreateHosts is 4.
 */
namespace RASAdminEngine.Processes.HostPoolProc
{
  public enum HostPoolCmd : uint
  {
    RecreateHosts = 3,
    CreateHosts = 4,
  }
}
