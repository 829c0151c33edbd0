/*
 * Internal object codes for actions on hosts, pools and templates. Its values include every member
 * of RepairObjType, RetryLastActionObjType and StopOptimizationObjType, so a value from any of
 * those casts to a named member here.
 */
namespace RASAdminEngine.Processes.InvokeActionsProc
{
  internal enum ActionObjType : uint
  {
    AVDWorkspace = 87, // 0x00000057
    AVDHostPool = 88, // 0x00000058
    AVDTemplate = 89, // 0x00000059
    RDSHost = 1,
    VDIHost = 2,
    AVDHost = 67, // 0x00000043
    RDSTemplate = 107, // 0x0000006B
    VDITemplate = 108, // 0x0000006C
  }
}
