namespace RASAdminEngine.Processes.SubListObjProc
{
  /// <summary>
  /// Kept as uint: Enum.IsDefined throws when the tested value's type differs from the underlying
  /// type.
  /// </summary>
  public enum ServerDefObjType : uint
  {
    RDSDef = 1,
    VDIDef = 2,
    AVDSingleSessionDefaultSettings = 3,
    AVDMultiSessionDefaultSettings = 4,

    // the names the web service's default-settings controllers bind
    RDSDefaultSettings = RDSDef,
    VDIHostServer = VDIDef,
    AVD_MultiSession = AVDMultiSessionDefaultSettings,
  }
}
