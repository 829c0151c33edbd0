/*
 * Profile technology codes; FSLogixProfileContainer equals FSLogix at 2, so both names are the
 * same value.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile
{
  public enum UserProfileTech : uint
  {
    DoNotManage,
    UPD,
    FSLogix,
    FSLogixProfileContainer = 2,
  }
}
