/*
 * Waits, within a millisecond timeout, until guests finish starting, stopping or suspending.
 */
using System.Threading.Tasks;

namespace VDIBackend.GuestControls;

public interface IGuestControlWaiter<in T>
{
    Task WaitForStart(T id, int timeoutMs);
    Task WaitForStop(T id, int timeoutMs);
    Task WaitForSuspend(T id, int timeoutMs);
}
