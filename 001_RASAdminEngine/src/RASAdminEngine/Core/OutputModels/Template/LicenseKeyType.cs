/*
 * License key kind; KMS is 0 and MAK is 1.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  public enum LicenseKeyType : uint
  {
    KMS,
    MAK,
  }
}
