/*
 * Criteria object codes. ClientPolicy and PubItem match RuleObjType's values 30 and 74, while MFA
 * is 95 here, not the 85 that CriteriaDefObjType uses.
 */
namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
  public enum CriteriaObjType : uint
  {
    ClientPolicy = 30, // 0x0000001E
    PubItem = 74, // 0x0000004A
    MFA = 95, // 0x0000005F
    LogonHours = 98, // 0x00000062
  }
}
