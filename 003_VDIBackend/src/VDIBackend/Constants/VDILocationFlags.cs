/*
 * Bit flags choosing which kinds of locations to include; combine with OR.
 */
using System;

namespace VDIBackend.Constants;

[Flags]
public enum VDILocationFlags
{
    None = 0,

    WellKnown = 0x1,
    Discovered = 0x2,
}
