/*
 * Codes for scheduled actions; Disable is 0 and Reboot is 1, while Startup, Shutdown and Recreate
 * have explicit values 3, 4 and 7.
 */
namespace RASAdminEngine.Core.OutputModels.Schedule
{
  public enum ScheduleActionType : uint
  {
    Disable,
    Reboot,
    Startup = 3,
    Shutdown = 4,
    Recreate = 7,
  }
}
