/*
 * Flags for folders to exclude, one bit each from Contacts = 1 to FoldersLowIntegProcesses = 128.
 * Desktop | Documents gives 6, and no member is named 0.
 */
using System;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  [Flags]
  public enum ExcludeCommonFolders : uint
  {
    Contacts = 1,
    Desktop = 2,
    Documents = 4,
    Downloads = 8,
    Links = 16, // 0x00000010
    MusicPodcasts = 32, // 0x00000020
    PicturesVideos = 64, // 0x00000040
    FoldersLowIntegProcesses = 128, // 0x00000080
  }
}
