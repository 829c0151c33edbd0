namespace RASAdminEngine.Core.OutputModels.UserProfile
{
  public enum InstallType : uint
  {
    Manually = 0,
    Online = 1,
    NetworkDrive = 2,
    UploadInstall = 3,
    /// <summary>
    /// Alias of UploadInstall: both names share value 3 and compare equal.
    /// </summary>
    Profile = UploadInstall, // the name the web service's installer upload of the profile container binds
  }
}
