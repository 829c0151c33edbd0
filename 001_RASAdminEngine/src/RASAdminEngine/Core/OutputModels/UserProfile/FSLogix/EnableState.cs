/*
 * Two-state switch; Disable is 0, so an unset value reads as disabled.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum EnableState : uint
  {
    Disable,
    Enable,
  }
}
