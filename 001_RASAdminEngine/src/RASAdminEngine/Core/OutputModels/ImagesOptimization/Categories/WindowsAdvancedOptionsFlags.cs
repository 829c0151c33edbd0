/*
 * Internal bit flags for Windows options to disable, bits 0-9; all ten set is 0x3FF (1023), and no
 * member names zero.
 */
using System;

namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    [Flags]
    enum WindowsAdvancedOptionsFlags : uint {
        DisableTiles = 0x01 << 0,
        DisableCortana = 0x01 << 1,
        DisableMicrosoftExperience = 0x01 << 2,
        DisableWindowsTips = 0x01 << 3,
        DisableCommonProgramGroups = 0x01 << 4,
        DisablePartialStartMenu = 0x01 << 5,
        DisableHibernate = 0x01 << 6,
        DisableTeleCollection = 0x01 << 7,
        DisableSystemRestore = 0x01 << 8,
        DisableAdditionalErrorReport = 0x01 << 9
    }
}
