/*
 * Image preparation tool choice; SysPrep at 0 is the default value.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  public enum ImagePrepTool : uint
  {
    SysPrep,
    RASPrep,
  }
}
