/*
 * Holds guest controls and waiters, each in a multiple variant keyed by a read-only string
 * collection and a specific variant keyed by one string, set only at initialization.
 */
namespace VDIBackend
{
    using System.Collections.Generic;
    using VDIBackend.GuestControls;

    /// <inheritdoc cref="IGuestOperation"/>
    internal class GuestOperation : IGuestOperation
    {
        public IGuestControl<IReadOnlyCollection<string>> ControlMultiple { get; init; }

        public IGuestControl<string> ControlSpecific { get; init; }

        public IGuestControlWaiter<IReadOnlyCollection<string>> WaiterMultiple { get; init; }

        public IGuestControlWaiter<string> WaiterSpecific { get; init; }
    }
}
