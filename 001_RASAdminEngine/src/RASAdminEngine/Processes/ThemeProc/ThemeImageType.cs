/*
 * Theme image codes 1, 2, 4 and 8, declared without the Flags attribute.
 */
namespace RASAdminEngine.Processes.ThemeProc
{
  public enum ThemeImageType : uint
  {
    CompanyLogo = 1,
    FaviconIcon = 2,
    ConnectionBanner = 4,
    ApplicationIcon = 8,
  }
}
