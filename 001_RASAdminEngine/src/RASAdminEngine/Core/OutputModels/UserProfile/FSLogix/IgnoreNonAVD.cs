/*
 * Session filter; AnySession is 0 and AVDSessions is 1.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum IgnoreNonAVD : uint
  {
    AnySession,
    AVDSessions,
  }
}
