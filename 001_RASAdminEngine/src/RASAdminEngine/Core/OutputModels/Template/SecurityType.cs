/*
 * Security type; TrustedLaunch is 0, so it is the default, and Standard is 1.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  public enum SecurityType : uint
  {
    TrustedLaunch,
    Standard,
  }
}
