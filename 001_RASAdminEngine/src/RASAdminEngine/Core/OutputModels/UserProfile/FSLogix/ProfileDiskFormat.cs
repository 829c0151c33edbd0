/*
 * Disk format; VHD is 0 and VHDX is 1.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum ProfileDiskFormat : uint
  {
    VHD,
    VHDX,
  }
}
