/*
 * Desktop assignment mode; User is 0 and Device is 1.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  public enum VDIDesktopAssignType : uint
  {
    User,
    Device,
  }
}
