/*
 * Bit flags marking optimization categories; bit 0 is unused, so flags run from 2 to 1024 and all
 * ten together make 0x7FE (2046).
 */
using System;

namespace RASAdminEngine.Core.OutputModels.ImagesOptimization {
    [Flags]
    public enum CategoriesInfoFlags : uint {
        WindowsDefenderATP = 0x01 << 1,
        WindowsComponents = 0x01 << 2,
        WindowsServices = 0x01 << 3,
        WindowsScheduledTasks = 0x01 << 4,
        WindowsAdvancedOptions = 0x01 << 5,
        NetworkPerformance = 0x01 << 6,
        Registry = 0x01 << 7,
        DiskCleanup = 0x01 << 8,
        CustomScript = 0x01 << 9,
        VisualEffects = 0x01 << 10,
    }
}
