/*
 * Polls guest states until every requested guest reaches a finish state, with the finish states
 * for start, stop and suspend chosen by a subclass. Each round queries only the guests still
 * pending and drops those that have finished. It then waits up to three seconds through the cancel
 * delegate before the next round. The loop ends in success, a TaskCanceledException, or the
 * backend TimeoutException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using VDIBackend.Constants;
using VDIBackend.Exceptions;
using VDIBackend.Queries;
using TimeoutException = VDIBackend.Exceptions.TimeoutException;

namespace VDIBackend.GuestControls;

internal abstract class GuestControlWaiterMultiple(IGuestStateQuery guestStateQuery, Func<int, bool> waitForCancel) : IGuestControlWaiter<IReadOnlyCollection<string>>
{
    private readonly IGuestStateQuery m_GuestStateQuery = guestStateQuery;

    private const int c_CancelTimeoutMs = 3000;

    protected abstract GuestStateFlags StartFinishStateFlags { get; }

    protected abstract GuestStateFlags StopFinishStateFlags { get; }

    protected abstract GuestStateFlags SuspendedFinishStateFlags { get; }

    private Func<int, bool> WaitForCancel { get; } = waitForCancel;

    public async Task WaitForStart(IReadOnlyCollection<string> ids, int timeoutMs)
    {
        await WaitForControlToFinish(ids, StartFinishStateFlags, timeoutMs);
    }

    public async Task WaitForStop(IReadOnlyCollection<string> ids, int timeoutMs)
    {
        await WaitForControlToFinish(ids, StopFinishStateFlags, timeoutMs);
    }

    public async Task WaitForSuspend(IReadOnlyCollection<string> ids, int timeoutMs)
    {
        await WaitForControlToFinish(ids, SuspendedFinishStateFlags, timeoutMs);
    }

    private async Task WaitForControlToFinish(IReadOnlyCollection<string> ids, GuestStateFlags finishFlags, int timeoutMs)
    {
        HashSet<string> guests = new(ids);
        Stopwatch stopWatch = Stopwatch.StartNew();

        // Time is checked only at the top of each round, so a call can overshoot timeoutMs by one
        // query plus one wait. A timeout of zero or less throws at once without querying.
        while (stopWatch.ElapsedMilliseconds < timeoutMs)
        {
            IReadOnlyDictionary<string, GuestState> states = await m_GuestStateQuery.SelectMultiple(guests);
            // A guest missing from the query result is treated as finished. Example: with pending
            // {a, b}, states {a: Started} and finish flags Started, both a and b are removed.
            _ = guests.RemoveWhere(guest => !states.ContainsKey(guest) || IsControlFinished(finishFlags, states[guest]));

            if (guests.Count == 0)
            {
                return;
            }

            // A true result means cancellation was requested, so the loop throws. A false result
            // means the wait ran out, and the loop polls again.
            if (WaitForCancel(c_CancelTimeoutMs))
            {
                throw new TaskCanceledException($"Canceled while waiting for guests {{{string.Join(",", guests)}}} control to finish with flags 0x{(int)finishFlags:X8}");
            }
        }

        throw new TimeoutException($"Timed out while waiting for guests {{{string.Join(",", guests)}}} control to finish with flags 0x{(int)finishFlags:X8}");
    }

    /// <summary>
    /// Only Started, Stopped and Suspended can finish a wait. Transitional and Unknown states
    /// return false whatever flags are set.
    /// </summary>
    private static bool IsControlFinished(GuestStateFlags guestStateFlags, GuestState guestState) => guestState switch
    {
        GuestState.Started => guestStateFlags.HasFlag(GuestStateFlags.Started),
        GuestState.Stopped => guestStateFlags.HasFlag(GuestStateFlags.Stopped),
        GuestState.Suspended => guestStateFlags.HasFlag(GuestStateFlags.Suspended),
        _ => false,
    };
}
