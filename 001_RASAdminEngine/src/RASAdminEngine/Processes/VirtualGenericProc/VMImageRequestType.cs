/*
 * Image request kinds; None is 0 and the rest run from 1 to 6 in order.
 */
namespace RASAdminEngine.Processes.VirtualGenericProc
{
  public enum VMImageRequestType : uint
  {
    None = 0,
    ListPublishers,
    ListOffers,
    ListSkus,
    ListVersions,
    LatestVersion,
    VerifyVersion,
  }
}
