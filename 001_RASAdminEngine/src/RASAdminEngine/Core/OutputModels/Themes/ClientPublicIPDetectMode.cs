/*
 * Public IP detection mode; Disabled is 0, followed by Parallels and Custom.
 */
namespace RASAdminEngine.Core.OutputModels.Themes
{
  public enum ClientPublicIPDetectMode : uint
  {
    Disabled,
    Parallels,
    Custom,
  }
}
