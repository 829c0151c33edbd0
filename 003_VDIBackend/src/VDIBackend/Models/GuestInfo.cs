/*
 * Description of one guest whose properties are set only at initialization. Unset enum properties
 * default to their zero values: Instance for mode, and Unknown for OS and state.
 */
using System.Collections.Generic;
using VDIBackend.Constants;

namespace VDIBackend.Models;

public class GuestInfo
{
    public string ID { get; init; }
    public GuestMode Mode { get; init; }
    public string Name { get; init; }
    public IReadOnlyCollection<NetworkAdapter> NetworkAdapters { get; init; }
    public GuestOS OS { get; init; }
    public GuestState State { get; init; }
    public string AvailabilityZone { get; init; }
}
