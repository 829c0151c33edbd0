/*
 * Join state codes; UnJoined is 0 and is the default value.
 */
namespace RASAdminEngine.Core.OutputModels.Tenant
{
  public enum JoinStatus : uint
  {
    UnJoined,
    Joined,
    Broken,
  }
}
