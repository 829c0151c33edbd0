namespace RASAdminEngine.Core.OutputModels.Schedule
{
  /// <summary>
  /// Host is 0 and HostPool is 1, and every alias below equals one of them.
  /// </summary>
  public enum ScheduleTargetType : uint
  {
    Host,
    HostPool,
    // the names the web service's schedule controllers bind
    None = Host, Server = Host, TargetHost = Host, VDIHostSchedule = Host, VDI_POOL = HostPool,
  }
}
