/*
 * Work-area image fit modes, numbered 0 to 3 from Fill to Fit.
 */
namespace RASAdminEngine.Core.OutputModels.Themes.UserPortal
{
  public enum CustomWorkAreaImageFit : uint
  {
    Fill,
    Tile,
    Center,
    Fit,
  }
}
