/*
 * Version choice; SupportedVersion is 0 and Custom is 1.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile
{
  public enum OnlineVersionType : uint
  {
    SupportedVersion,
    Custom,
  }
}
