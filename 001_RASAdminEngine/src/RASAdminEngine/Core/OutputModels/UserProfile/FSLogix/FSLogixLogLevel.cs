/*
 * Log levels in ascending order from Debug at 0 to Error at 3.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum FSLogixLogLevel : uint
  {
    Debug,
    Information,
    Warning,
    Error,
  }
}
