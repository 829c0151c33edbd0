/*
 * Adapts the batch guest control to single IDs. Each ID is wrapped in a one-element collection and
 * the matching batch call is awaited. Errors and behavior, such as the EC2 hibernate fallback, are
 * therefore exactly those of the batch implementation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VDIBackend.GuestControls;

internal class GuestControlSpecific(IGuestControl<IReadOnlyCollection<string>> guestControlMultiple) : IGuestControl<string>
{
    private readonly IGuestControl<IReadOnlyCollection<string>> m_GuestControlMultiple = guestControlMultiple;

    public async Task Delete(string id)
    {
        await m_GuestControlMultiple.Delete([id]);
    }

    public async Task Reset(string id)
    {
        await m_GuestControlMultiple.Reset([id]);
    }

    public async Task Start(string id)
    {
        await m_GuestControlMultiple.Start([id]);
    }

    public async Task Stop(string id)
    {
        await m_GuestControlMultiple.Stop([id]);
    }

    public async Task Suspend(string id)
    {
        await m_GuestControlMultiple.Suspend([id]);
    }
}
