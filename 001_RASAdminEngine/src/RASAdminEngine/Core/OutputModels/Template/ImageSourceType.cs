/*
 * Image source choice; Custom at 0 is the default and AzureGallery is 1.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  public enum ImageSourceType : uint
  {
    Custom,
    AzureGallery,
  }
}
