/*
 * Template commands; RecreateHosts and RecreateDesktops are both 3, so they are the same value.
 */
namespace RASAdminEngine.Processes.TemplateProc
{
  public enum TemplateCmd : uint
  {
    EnterMaintenance = 1,
    ExitMaintenance = 2,
    RecreateHosts = 3,
    RecreateDesktops = 3,
  }
}
