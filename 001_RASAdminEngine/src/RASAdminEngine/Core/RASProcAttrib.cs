/*
 * A Flags enum with one bit per status part. ALL sets every bit, including the unnamed ones.
 */
using System;

namespace RASAdminEngine.Core
{
    [Flags]
    internal enum StatusInfoFlags : uint
    {
        SessionInfo           = 1 << 0,
        SessionApps           = 1 << 1,
        PADetails             = 1 << 2,
        GuestsNeedUpdate      = 1 << 3,

        ALL                   = 0xffffffff
    }
}
