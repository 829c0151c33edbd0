namespace RASAdminEngine.Core.OutputModels.Schedule
{
  /// <summary>
  /// Aliases share values, so ToString may print any name with that value.
  /// </summary>
  public enum ScheduleObjType : uint
  {
    RDS = 44, // 0x0000002C
    VDI = 100, // 0x00000064
    AVD = 92, // 0x0000005C
    // the names the web service's schedule controllers bind
    Host = RDS, Message = RDS, Schedule = VDI, AUTO_UPDATE = VDI, AVDHost = AVD, HostPoolAVD = AVD,
  }
}
