/*
 * Image format names jpg, png and svg, numbered 0 to 2.
 */
namespace RASAdminEngine.Core.OutputModels.Themes
{
  public enum ImageFormatType : uint
  {
    jpg,
    png,
    svg,
  }
}
