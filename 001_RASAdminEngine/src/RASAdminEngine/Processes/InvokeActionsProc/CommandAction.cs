/*
 * Action codes; Repair is 0, and the value 1 has no name.
 */
namespace RASAdminEngine.Processes.InvokeActionsProc
{
  public enum CommandAction : uint
  {
    Repair,
    RetryLastAction = 2,
    StopOptimization = 3,
  }
}
