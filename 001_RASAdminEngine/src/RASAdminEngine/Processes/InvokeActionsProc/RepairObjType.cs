/*
 * Object codes a repair accepts, all AVD codes between 67 and 89. They match ActionObjType's AVD
 * values.
 */
namespace RASAdminEngine.Processes.InvokeActionsProc
{
  public enum RepairObjType : uint
  {
    AVDHost = 67, // 0x00000043
    AVDWorkspace = 87, // 0x00000057
    AVDHostPool = 88, // 0x00000058
    AVDTemplate = 89, // 0x00000059
  }
}
