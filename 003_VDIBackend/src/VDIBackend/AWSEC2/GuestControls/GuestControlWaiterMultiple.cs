/*
 * Supplies the EC2 finish states to the shared polling waiter. Start finishes at Started and stop
 * at Stopped. Suspend accepts either Stopped or Suspended, so a plain stop produced by the
 * hibernate fallback also completes the wait.
 */
using System;
using VDIBackend.Constants;
using VDIBackend.GuestControls;
using VDIBackend.Queries;
using Base = VDIBackend.GuestControls;

namespace VDIBackend.AWSEC2.GuestControls;

internal class GuestControlWaiterMultiple(IGuestStateQuery guestStateQuery, Func<int, bool> waitForCancel) : Base.GuestControlWaiterMultiple(guestStateQuery, waitForCancel)
{
    protected override GuestStateFlags StartFinishStateFlags => GuestStateFlags.Started;

    protected override GuestStateFlags StopFinishStateFlags => GuestStateFlags.Stopped;

    protected override GuestStateFlags SuspendedFinishStateFlags => GuestStateFlags.Stopped | GuestStateFlags.Suspended;
}
