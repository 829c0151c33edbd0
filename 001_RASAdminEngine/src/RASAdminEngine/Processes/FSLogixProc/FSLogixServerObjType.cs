namespace RASAdminEngine.Processes.FSLogixProc
{
  /// <summary>
  /// Pairs share values (RDS == RDSHost); converting back to a name may return either.
  /// </summary>
  public enum FSLogixServerObjType : uint
  {
    RDSHost = 1,
    RDS = 1,
    RDSHostPool = 19, // 0x00000013
    RDSGroup = 19, // 0x00000013
    VDIHostPool = 15, // 0x0000000F
    VDIPool = 15, // 0x0000000F
    AVDHostPool = 88, // 0x00000058
    // the names the web service's FSLogix controllers bind
    HostPool = RDSHostPool, VDIServer = VDIHostPool, HostPoolAVD = AVDHostPool,
  }
}
