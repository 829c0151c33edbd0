/*
 * Internal bit flags for network tuning options, bits 0-7; all eight set is 0xFF (255). No member
 * names zero, so an empty mask prints as 0.
 */
using System;

namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    [Flags]
    enum NetworkPerformanceFlags : uint {
        FileInfoCache = 0x01 << 0,
        DirectoryCache = 0x01 << 1,
        FileNotFoundCache = 0x01 << 2,
        DormantFileLimit = 0x01 << 3,
        DisableTCP = 0x01 << 4,
        DisableIPv6Components = 0x01 << 5,
        DisableIPv6ToIPv4 = 0x01 << 6,
        DisableISATapForIPv6 = 0x01 << 7
    }
}
