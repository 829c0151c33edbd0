/*
 * Custom image source; URL is 0 and File is 1.
 */
namespace RASAdminEngine.Core.OutputModels.Themes.UserPortal
{
  public enum CustomWorkAreaImageType : uint
  {
    URL,
    File,
  }
}
