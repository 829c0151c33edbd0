/*
 * Work-area image choice: SolidColor is 0, built-in images are 1 to 5, and Custom jumps to 200.
 */
namespace RASAdminEngine.Core.OutputModels.Themes.UserPortal
{
  public enum WorkAreaImage : uint
  {
    SolidColor = 0,
    Image1 = 1,
    Image2 = 2,
    Image3 = 3,
    Image4 = 4,
    Image5 = 5,
    Custom = 200, // 0x000000C8
  }
}
