/*
 * Icon format; ICO is 0 and PNG is 1.
 */
namespace RASAdminEngine.Core.Process
{
  public enum IconFormat : uint
  {
    ICO,
    PNG,
  }
}
