/*
 * Sector size whose value equals the byte count; SystemDefault is 0.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum VHDXSectorSize : uint
  {
    SystemDefault = 0,
    Size_512 = 512, // 0x00000200
    Size_4096 = 4096, // 0x00001000
  }
}
