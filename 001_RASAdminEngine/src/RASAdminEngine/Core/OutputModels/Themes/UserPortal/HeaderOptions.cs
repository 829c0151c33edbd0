/*
 * Header style; Blurred is 0 and is the default value.
 */
namespace RASAdminEngine.Core.OutputModels.Themes.UserPortal
{
  public enum HeaderOptions : uint
  {
    Blurred,
    SolidColor,
  }
}
