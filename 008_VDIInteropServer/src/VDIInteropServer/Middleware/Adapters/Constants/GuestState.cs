/*
 * Maps backend guest states to single-bit numeric codes. A deleted guest is reported with the
 * deleting bit 0x800, and unmatched states give 0.
 */
using Backend = VDIBackend;

namespace VDIInteropServer.Middleware.Adapters.Constants;

internal static class GuestState
{
    private const uint c_Unknown = 0x00000000;
    private const uint c_PoweringOn = 0x00000001;
    private const uint c_PoweredOn = 0x00000002;
    private const uint c_PoweringOff = 0x00000004;
    private const uint c_PoweredOff = 0x00000008;
    private const uint c_Suspending = 0x00000010;
    private const uint c_Suspended = 0x00000020;
    private const uint c_Deleting = 0x00000800;

    /// <summary>
    /// Each listed state maps to its own bit, for example Suspended to 0x20 and Stopped to 0x8;
    /// bits 0x40 through 0x400 are never produced here.
    /// </summary>
    internal static uint Convert(this Backend.Constants.GuestState state)
    {
        return state switch
        {
            Backend.Constants.GuestState.Starting => c_PoweringOn,
            Backend.Constants.GuestState.Started => c_PoweredOn,
            Backend.Constants.GuestState.Stopping => c_PoweringOff,
            Backend.Constants.GuestState.Stopped => c_PoweredOff,
            Backend.Constants.GuestState.Suspending => c_Suspending,
            Backend.Constants.GuestState.Suspended => c_Suspended,
            Backend.Constants.GuestState.Deleted => c_Deleting,
            _ => c_Unknown
        };
    }
}
