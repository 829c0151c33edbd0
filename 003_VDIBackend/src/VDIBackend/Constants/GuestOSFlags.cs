/*
 * Bit flags for guest operating systems; None means no bit set.
 */
using System;

namespace VDIBackend.Constants;

[Flags]
public enum GuestOSFlags
{
    None = 0,

    Windows = 0x00000001,
}
