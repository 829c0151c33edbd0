/*
 * Bit flags for clipboard formats, one bit per format from bit 0 to bit 5; Default sets all six,
 * giving 0x3F (63).
 */
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.LocalDevicesAndResources
{
    /// <summary>
    /// ClipboardFormats enum flags
    /// </summary>
    [Flags]
    public enum ClipboardFormats : uint
    {
        None = 0,
        Others = 0x01 << 0,
        Text = 0x01 << 1,
        RTF = 0x01 << 2,
        HTML = 0x01 << 3,
        Images = 0x01 << 4,
        Files = 0x01 << 5,
        Default = Others | Text | RTF | HTML | Images | Files,
    }
}
