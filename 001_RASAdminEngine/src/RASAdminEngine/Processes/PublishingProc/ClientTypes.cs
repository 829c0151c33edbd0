/*
 * Client platform codes with explicit values. The values 4 and 8 have no name, and Any is 255.
 */
namespace RASAdminEngine.Processes.PublishingProc
{
  public enum ClientTypes : uint
  {
    Windows = 1,
    Linux = 2,
    macOS = 3,
    Android = 5,
    iOS = 6,
    WebClient = 7,
    Wyse = 9,
    Any = 255, // 0x000000FF
  }
}
