/*
 * Bit flags selecting guest modes; combine them with bitwise OR.
 */
using System;

namespace VDIBackend.Constants;

[Flags]
public enum GuestModeFlags
{
    None = 0,

    Instances = 0x00000001,
    Templates = 0x00000002,
}
