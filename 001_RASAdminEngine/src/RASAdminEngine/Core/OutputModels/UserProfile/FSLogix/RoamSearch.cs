/*
 * Search roaming mode; Disable is 0, then SingleUser and MultiUser.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum RoamSearch : uint
  {
    Disable,
    SingleUser,
    MultiUser,
  }
}
