namespace RASAdminEngine.Processes.SubListObjProc
{
  public enum ServerDefObjType : uint
  {
    RDSDef = 1,
    VDIDef = 2,
    AVDSingleSessionDefaultSettings = 3,
    AVDMultiSessionDefaultSettings = 4,
  }
}
