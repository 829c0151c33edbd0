/*
 * Default-settings object codes, 71 for multi-session and 72 for single-session.
 */
namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
  public enum AVDDefObjType : uint
  {
    AVDMultiSessionDefaultSettings = 71, // 0x00000047
    AVDSingleSessionDefaultSettings = 72, // 0x00000048
  }
}
