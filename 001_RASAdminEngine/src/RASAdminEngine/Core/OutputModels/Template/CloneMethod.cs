/*
 * Clone methods; FullClone is 0, so it is the default value.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  public enum CloneMethod : uint
  {
    FullClone,
    LinkedClone,
  }
}
