/*
 * Turns the poller's finished checks into waits for three template jobs. Each public method wraps
 * its poller call in a lambda and passes it, with a timeout and a message label, to one shared
 * polling loop. The loop stops when the poller reports done, when the injected delegate signals
 * cancellation, or when the total time runs out.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using VDIBackend.Exceptions;
using VDIBackend.Models;

namespace VDIBackend.TemplateControls
{
    /// <summary>
    /// String version <c>TemplateControlWaiter&lt;TCloneInfo, TTemplateInfo&gt;</c>.
    /// </summary>
    internal class TemplateControlWaiter<TCloneInfo, TTemplateInfo> : ITemplateControlWaiter<TCloneInfo, TTemplateInfo>
    {
        internal TemplateControlWaiter(ITemplateControlPoller<TCloneInfo, TTemplateInfo> poller, Func<int, bool> waitForCancel)
        {
            m_Poller = poller;
            WaitForCancel = waitForCancel;
        }

        private readonly ITemplateControlPoller<TCloneInfo, TTemplateInfo> m_Poller;

        /// <summary>
        /// Gets the retry interval in milliseconds and returns true to abort; the loop has no other
        /// delay between polls.
        /// </summary>
        private Func<int, bool> WaitForCancel { get; init; }

        public async Task WaitForCloneTemplateToGuest(string guestName, TCloneInfo cloneInfo, WaiterTimeout timeout)
            => await WaitForControlToFinish(() => m_Poller.IsCloneTemplateToGuestFinished(guestName, cloneInfo), timeout, $"cloning guest \"{guestName}\"");

        public async Task WaitForConvertGuestToTemplate(string guestID, TTemplateInfo templateInfo, WaiterTimeout timeout)
            => await WaitForControlToFinish(() => m_Poller.IsConvertGuestToTemplateFinished(guestID, templateInfo), timeout, $"converting guest \"{guestID}\" to template");

        public async Task WaitForConvertTemplateToGuest(string templateID, WaiterTimeout timeout)
            => await WaitForControlToFinish(() => m_Poller.IsConvertTemplateToGuestFinished(templateID), timeout, $"converting template \"{templateID}\" to guest");

        /// <exception cref="TaskCanceledException"></exception>
        /// <exception cref="VDIBackend.Exceptions.TimeoutException"></exception>
        private async Task WaitForControlToFinish(Func<Task<bool>> isControlFinished, WaiterTimeout timeout, string operation)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();
            // Elapsed time is checked only before each poll: with total 10000, retry 3000 and
            // instant polls, polls run near 0, 3000, 6000 and 9000 ms, then the wait times out. A
            // total of zero or less throws at once without polling.
            while (stopWatch.ElapsedMilliseconds < timeout.TotalTimeoutMs)
            {
                if (await isControlFinished())
                    return;

                if (WaitForCancel(timeout.RetryTimeoutMs))
                    throw new TaskCanceledException($"Canceled while {operation}");
            }
            // Fully qualified because the System using would make TimeoutException ambiguous.
            throw new VDIBackend.Exceptions.TimeoutException($"Timed out while {operation}");
        }
    }
}
