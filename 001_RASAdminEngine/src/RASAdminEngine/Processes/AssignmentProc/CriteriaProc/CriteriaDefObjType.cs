/*
 * A single default object code, MFA, with the value 85.
 */
namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
  public enum CriteriaDefObjType : uint
  {
    MFA = 85, // 0x00000055
  }
}
