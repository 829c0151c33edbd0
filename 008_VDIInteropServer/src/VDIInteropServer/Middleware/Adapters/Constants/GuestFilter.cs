/*
 * Turns a numeric guest filter into a backend filter. Only bit 0x2 is accepted, and it adds
 * templates to the instances that are always included.
 */
using Backend = VDIBackend;

namespace VDIInteropServer.Middleware.Adapters.Constants;

internal static class GuestFilter
{
    private const uint c_IncludeTemplates = 0x0002;

    private const uint c_Valid = 0x0002;
    private const uint c_Invalid = 0xFFFFFFFD;

    internal static Backend.Models.GuestFilter Convert(uint filter)
    {
        // Any bit other than 0x2, for example 0x1, throws; a filter of 0 selects instances only.
        if ((filter & c_Invalid) != 0)
            throw new InteropException($"Unknown guest filter: 0x{filter:X8}");

        var modeFlags = Backend.Constants.GuestModeFlags.Instances;
        if ((filter & c_IncludeTemplates) == c_IncludeTemplates)
            modeFlags |= Backend.Constants.GuestModeFlags.Templates | Backend.Constants.GuestModeFlags.Instances;

        // Every filter is further limited to Windows guests in any state except Deleted.
        var osFlags = Backend.Constants.GuestOSFlags.Windows;
        var stateFlags = ~Backend.Constants.GuestStateFlags.Deleted;

        return new()
        {
            ModeFlags = modeFlags,
            OSFlags = osFlags,
            StateFlags = stateFlags
        };
    }
}
