/*
 * Log mode; Disable is 0, then Specific at 1 and All at 2.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum FSLogixLogEnabled : uint
  {
    Disable,
    Specific,
    All,
  }
}
