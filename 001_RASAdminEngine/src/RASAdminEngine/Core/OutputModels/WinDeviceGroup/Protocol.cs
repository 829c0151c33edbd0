/*
 * Protocol choice; TCP is 0 and UDP is 1.
 */
namespace RASAdminEngine.Core.OutputModels.WinDeviceGroup
{
  public enum Protocol : uint
  {
    TCP,
    UDP,
  }
}
