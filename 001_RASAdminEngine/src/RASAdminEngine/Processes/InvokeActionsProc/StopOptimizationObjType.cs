/*
 * Object codes for stopping optimization, covering three template codes and three host codes.
 * RDSHost and VDIHost are the small values 1 and 2.
 */
namespace RASAdminEngine.Processes.InvokeActionsProc
{
  public enum StopOptimizationObjType : uint
  {
    AVDTemplate = 89, // 0x00000059
    RDSTemplate = 107, // 0x0000006B
    VDITemplate = 108, // 0x0000006C
    AVDHost = 67, // 0x00000043
    RDSHost = 1,
    VDIHost = 2,
  }
}
