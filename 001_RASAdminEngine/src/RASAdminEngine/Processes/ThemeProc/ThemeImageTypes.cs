/*
 * Flags for theme images, one bit each from 1 to 16. All is 31, which equals the OR of all five
 * bits.
 */
using System;

namespace RASAdminEngine.Processes.ThemeProc
{
  [Flags]
  public enum ThemeImageTypes : uint
  {
    CompanyLogo = 1,
    FaviconIcon = 2,
    ConnectionBanner = 4,
    ApplicationIcon = 8,
    WorkAreaImage = 16, // 0x00000010
    All = 31, // 0x0000001F
  }
}
