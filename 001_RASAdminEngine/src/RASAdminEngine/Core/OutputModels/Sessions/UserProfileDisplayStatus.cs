/*
 * Display status codes from Ok at 0 to Neutral at 3.
 */
namespace RASAdminEngine.Core.OutputModels.Sessions
{
  public enum UserProfileDisplayStatus : uint
  {
    Ok,
    Warning,
    Error,
    Neutral,
  }
}
