/*
 * Redirection kind with Legacy at 1 and Advanced at 2; the value 0 has no name.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum RedirectType : uint
  {
    Legacy = 1,
    Advanced = 2,
  }
}
