namespace RASAdminEngine.Core.OutputModels.Schedule
{
  public enum ScheduleTargetType : uint
  {
    Host,
    HostPool,
  }
}
