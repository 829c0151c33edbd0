/*
 * Lifecycle operations on guests, addressed by one ID or a batch.
 */
using System.Threading.Tasks;

namespace VDIBackend.GuestControls;

public interface IGuestControl<in T>
{
    Task Delete(T id);
    Task Reset(T id);
    Task Start(T id);
    Task Stop(T id);
    Task Suspend(T id);
}
