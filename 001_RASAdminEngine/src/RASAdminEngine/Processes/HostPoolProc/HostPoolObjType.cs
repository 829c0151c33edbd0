namespace RASAdminEngine.Processes.HostPoolProc
{
  public enum HostPoolObjType : uint
  {
    RDSHostPool = 19, // 0x00000013
    VDIHostPool = 15, // 0x0000000F
    AVDHostPool = 88, // 0x00000058
    // the names the web service's host pool controllers bind
    @default = RDSHostPool, VDI = VDIHostPool, AVD = AVDHostPool,
  }
}
