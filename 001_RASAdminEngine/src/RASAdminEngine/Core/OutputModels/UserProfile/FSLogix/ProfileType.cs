/*
 * Profile mode codes from NormalProfile at 0 to RWROProfile at 3.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum ProfileType : uint
  {
    NormalProfile,
    OnlyRWProfile,
    OnlyROProfile,
    RWROProfile,
  }
}
