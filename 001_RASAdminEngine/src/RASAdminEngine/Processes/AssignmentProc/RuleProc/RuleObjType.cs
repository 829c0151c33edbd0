/*
 * Rule object codes ClientPolicy at 30 and PubItem at 74.
 */
namespace RASAdminEngine.Processes.AssignmentProc.RuleProc
{
  public enum RuleObjType : uint
  {
    ClientPolicy = 30, // 0x0000001E
    PubItem = 74, // 0x0000004A
  }
}
