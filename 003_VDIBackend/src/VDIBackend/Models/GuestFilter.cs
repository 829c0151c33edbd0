/*
 * Guest query criteria expressed as flag masks for mode, OS and state.
 */
using VDIBackend.Constants;

namespace VDIBackend.Models;

public class GuestFilter
{
    public GuestModeFlags ModeFlags { get; init; }
    public GuestOSFlags OSFlags { get; init; }
    public GuestStateFlags StateFlags { get; init; }
}
