/*
 * Maps numeric control codes to backend guest actions, for one guest or for a list of guests. Each
 * action has a matching wait that finishes when the guest reaches the resulting state. A caller is
 * expected to issue the control with a code and then wait with the same code. Delete and reset
 * have no waiter, so their wait is already complete. An unknown code throws an InteropException
 * whose message shows the code as eight hex digits; for example, 5 becomes 0x00000005.
 */
using System.Collections.Generic;
using VDIBackend;
using System.Threading.Tasks;
using VDIBackend.GuestControls;

namespace VDIInteropServer.Middleware.Adapters.Converters
{
    internal static class GuestControlExtensions
    {

        internal static Task ControlMultiple(this IGuestOperation guestOperation, IReadOnlyList<string> ids, uint control)
        {
            // The list is passed to a control typed on IReadOnlyCollection, which IReadOnlyList
            // extends.
            IGuestControl<IReadOnlyCollection<string>> guestControl = guestOperation.ControlMultiple;
            switch (control)
            {
                case CONTROL_DELETE:
                    return guestControl.Delete(ids);
                case CONTROL_RESET:
                    return guestControl.Reset(ids);
                case CONTROL_START:
                    return guestControl.Start(ids);
                case CONTROL_STOP:
                    return guestControl.Stop(ids);
                case CONTROL_SUSPEND:
                    return guestControl.Suspend(ids);
                default:
                    throw new InteropException($"Unknown multiple guests control: 0x{control:X8}");
            }
        }


        internal static Task ControlSpecific(this IGuestOperation guestOperation, string id, uint control)
        {
            // The single-guest path uses ControlSpecific, which takes one id, so each switch here
            // has its own typed control instance.
            IGuestControl<string> guestControl = guestOperation.ControlSpecific;
            switch (control)
            {
                case CONTROL_DELETE:
                    return guestControl.Delete(id);
                case CONTROL_RESET:
                    return guestControl.Reset(id);
                case CONTROL_START:
                    return guestControl.Start(id);
                case CONTROL_STOP:
                    return guestControl.Stop(id);
                case CONTROL_SUSPEND:
                    return guestControl.Suspend(id);
                default:
                    throw new InteropException($"Unknown specific guest control: 0x{control:X8}");
            }
        }


        internal static Task WaitForMultiple(this IGuestOperation guestOperation, IReadOnlyList<string> ids, uint control, int timeoutMs)
        {
            switch (control)
            {
                // Delete and reset return completed tasks, so awaiting the wait step returns at
                // once with no state polling.
                case CONTROL_DELETE:
                    return Task.CompletedTask;
                case CONTROL_RESET:
                    return Task.CompletedTask;
                case CONTROL_START:
                    // The timeout goes unchanged to the backend waiter, which decides how long to
                    // poll in milliseconds.
                    return guestOperation.WaiterMultiple.WaitForStart(ids, timeoutMs);
                case CONTROL_STOP:
                    return guestOperation.WaiterMultiple.WaitForStop(ids, timeoutMs);
                case CONTROL_SUSPEND:
                    return guestOperation.WaiterMultiple.WaitForSuspend(ids, timeoutMs);
                default:
                    throw new InteropException($"Cannot wait for unknown multiple guests control to finish: 0x{control:X8}");
            }
        }


        internal static Task WaitForSpecific(this IGuestOperation guestOperation, string id, uint control, int timeoutMs)
        {
            switch (control)
            {
                case CONTROL_DELETE:
                    return Task.CompletedTask;
                case CONTROL_RESET:
                    return Task.CompletedTask;
                case CONTROL_START:
                    return guestOperation.WaiterSpecific.WaitForStart(id, timeoutMs);
                case CONTROL_STOP:
                    return guestOperation.WaiterSpecific.WaitForStop(id, timeoutMs);
                case CONTROL_SUSPEND:
                    return guestOperation.WaiterSpecific.WaitForSuspend(id, timeoutMs);
                default:
                    throw new InteropException($"Cannot wait for unknown specific guest control to finish: 0x{control:X8}");
            }
        }


        /// <summary>
        /// Codes 5 and 6 have no case, so all four methods reject them along with any other value.
        /// </summary>
        private const uint CONTROL_START = 1;
        private const uint CONTROL_STOP = 2;
        private const uint CONTROL_RESET = 3;
        private const uint CONTROL_SUSPEND = 4;
        private const uint CONTROL_DELETE = 7;
    }
}
