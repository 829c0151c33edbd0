/*
 * Session display and state enums whose codes are set explicitly.
 */
using System;
namespace RASAdminEngine.Core
{
    /// <summary>
    /// This is not a Flags enum. The lower values are single bits, and 16 | 8 equals 24, which is
    /// the value of COLOURDEPTH_24BIT.
    /// </summary>
    public enum SessionColorDepth : uint
    {
        COLOURDEPTH_4BIT  = 1,
        COLOURDEPTH_8BIT  = 2,
        COLOURDEPTH_16BIT = 4,
        COLOURDEPTH_3BYTE = 8,
        COLOURDEPTH_15BIT = 16,
        COLOURDEPTH_24BIT = 24,
        COLOURDEPTH_32BIT = 32
    }
    public enum SessionLoginStatus : uint
    {
        Enabled = 0,
        Disabled = 1,
        DrainMode = 2
    }
    public enum SessionProtocol : uint
    {
        /// <summary>
        /// There is no value 1, so a raw 1 has no name.
        /// </summary>
        Console = 0,
        RDP = 2
    }
    public enum SessionUPDStatus : uint
    {
        Enabled = 0,
        Disabled = 1,
        NotSupported = 2
    }
}
