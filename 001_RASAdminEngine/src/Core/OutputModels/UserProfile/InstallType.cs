namespace RASAdminEngine.Core.OutputModels.UserProfile
{
  public enum InstallType : uint
  {
    Manually = 0,
    Online = 1,
    NetworkDrive = 2,
    UploadInstall = 3,
  }
}
