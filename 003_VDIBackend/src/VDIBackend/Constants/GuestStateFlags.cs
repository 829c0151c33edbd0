/*
 * One bit per GuestState except Unknown, so a single mask can match several states.
 */
using System;

namespace VDIBackend.Constants;

[Flags]
public enum GuestStateFlags
{
    None = 0,

    Deleted   = 0x00000001,
    Starting  = 0x00000002,
    Started   = 0x00000004,
    Stopping  = 0x00000008,
    Stopped   = 0x00000010,
    Suspending= 0x00000020,
    Suspended = 0x00000040,
}
