/*
 * Location kind; SMBLocation is 0 and CloudCache is 1.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum LocationType : uint
  {
    SMBLocation,
    CloudCache,
  }
}
