/*
 * Temp folder redirection modes numbered 0 to 3, with TakeNoAction as the default value.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum TempFolderRedirectionMode : uint
  {
    TakeNoAction,
    RedirectTempAndTmp,
    RedirectINetCache,
    RedirectTempTmpAndINetCache,
  }
}
