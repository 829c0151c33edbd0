/*
 * Adapts the batch waiter to one guest by passing a one-element collection with the same timeout.
 * It therefore inherits the batch rules: a guest missing from the state query counts as finished,
 * and expiry throws the backend TimeoutException.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

namespace VDIBackend.GuestControls;

internal class GuestControlWaiterSpecific(IGuestControlWaiter<IReadOnlyCollection<string>> guestControlWaiterMultiple) : IGuestControlWaiter<string>
{
    private readonly IGuestControlWaiter<IReadOnlyCollection<string>> m_GuestControlWaiterMultiple = guestControlWaiterMultiple;

    public async Task WaitForStart(string id, int timeoutMs)
    {
        await m_GuestControlWaiterMultiple.WaitForStart([id], timeoutMs);
    }

    public async Task WaitForStop(string id, int timeoutMs)
    {
        await m_GuestControlWaiterMultiple.WaitForStop([id], timeoutMs);
    }

    public async Task WaitForSuspend(string id, int timeoutMs)
    {
        await m_GuestControlWaiterMultiple.WaitForSuspend([id], timeoutMs);
    }
}
