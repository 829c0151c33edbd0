/*
 * Disk type codes 1, 2 and 4; no member is named 0, so default(DiskType) has no name.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  public enum DiskType : uint
  {
    StandardHDD = 1,
    StandardSSD = 2,
    PremiumSSD = 4,
  }
}
