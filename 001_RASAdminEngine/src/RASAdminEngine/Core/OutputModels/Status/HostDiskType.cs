/*
 * Disk type codes; Unknown is 0, and the named types follow in order from 1 to 6.
 */
namespace RASAdminEngine.Core.OutputModels.Status
{
  public enum HostDiskType : uint
  {
    Unknown,
    Standard_LRS,
    StandardSSD_LRS,
    StandardSSD_ZRS,
    Premium_LRS,
    Premium_ZRS,
    UltraSSD_LRS,
  }
}
