/*
 * Groups guest controls and waiters in both batch and single-ID forms, giving callers one access
 * point for guest lifecycle work.
 */
using System.Collections.Generic;
using VDIBackend.GuestControls;

namespace VDIBackend;

public interface IGuestOperation
{
    IGuestControl<IReadOnlyCollection<string>> ControlMultiple { get; }
    IGuestControl<string> ControlSpecific { get; }
    IGuestControlWaiter<IReadOnlyCollection<string>> WaiterMultiple { get; }
    IGuestControlWaiter<string> WaiterSpecific { get; }
}
