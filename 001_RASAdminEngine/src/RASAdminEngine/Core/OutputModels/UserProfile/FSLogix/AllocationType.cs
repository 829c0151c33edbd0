/*
 * Allocation mode; Dynamic is 0 and is the default, Full is 1.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum AllocationType : uint
  {
    Dynamic,
    Full,
  }
}
