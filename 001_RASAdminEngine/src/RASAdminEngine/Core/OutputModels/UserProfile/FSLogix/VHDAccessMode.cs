/*
 * Disk access modes numbered 0 to 3 from NormalDirectAccess to UniqueVHDPerSession.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum VHDAccessMode : uint
  {
    NormalDirectAccess,
    DiffDiskNetwork,
    DiffDiskLocal,
    UniqueVHDPerSession,
  }
}
