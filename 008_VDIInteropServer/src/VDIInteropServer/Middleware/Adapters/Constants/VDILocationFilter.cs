/*
 * Converts a numeric location filter into backend location flags: bit 0x1 selects well-known
 * locations and bit 0x2 selects discovered ones.
 */
using Backend = VDIBackend;

namespace VDIInteropServer.Middleware.Adapters.Constants;

internal static class VDILocationFilter
{
    private const uint c_WellKnown = 0x0001;
    private const uint c_Discovered = 0x0002;

    private const uint c_Valid = 0x0003;
    private const uint c_Invalid = 0xFFFFFFFC;

    internal static Backend.Constants.VDILocationFlags Convert(uint filter)
    {
        // Any bit above the lowest two, for example 0x4, throws; a filter of 0 passes and yields
        // None.
        if ((filter & c_Invalid) != 0)
            throw new InteropException($"Unknown VDI location filter: 0x{filter:X8}");

        var flags = Backend.Constants.VDILocationFlags.None;
        if ((filter & c_WellKnown) == c_WellKnown)
            flags |= Backend.Constants.VDILocationFlags.WellKnown;

        if ((filter & c_Discovered) == c_Discovered)
            flags |= Backend.Constants.VDILocationFlags.Discovered;

        return flags;
    }
}
