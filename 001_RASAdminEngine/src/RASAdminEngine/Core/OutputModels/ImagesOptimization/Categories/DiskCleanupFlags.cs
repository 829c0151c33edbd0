/*
 * Internal bit flags for disk cleanup steps, bits 0-4; all five set is 0x1F (31), and no member
 * names zero.
 */
using System;

namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    [Flags]
    enum DiskCleanupFlags : uint {
        CleanupWinSxSFolder = 0x01 << 0,    
        CleanupSystemFiles = 0x01 << 1,     
        CleanupTemporaryFileLogs = 0x01 << 2,
        RemoveOneDrive = 0x01 << 3,
        DeleteUserProfiles = 0x01 << 4
    }
}
