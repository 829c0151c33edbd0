/*
 * Zone numbers 1 to 3; the value 0 has no name here.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  public enum PreferredZone : uint
  {
    Zone1 = 1,
    Zone2 = 2,
    Zone3 = 3,
  }
}
