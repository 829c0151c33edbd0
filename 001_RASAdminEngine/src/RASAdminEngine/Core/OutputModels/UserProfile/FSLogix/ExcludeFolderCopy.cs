/*
 * Flags for copy exclusions; None is 0, and CopyBase | CopyBack gives 3.
 */
using System;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  [Flags]
  public enum ExcludeFolderCopy : uint
  {
    None = 0,
    CopyBase = 1,
    CopyBack = 2,
  }
}
