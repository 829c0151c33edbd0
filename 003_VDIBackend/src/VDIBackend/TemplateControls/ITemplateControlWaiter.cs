/*
 * Waits for template operations to finish within a retry and total timeout. The clone wait
 * identifies the new guest by name, not by ID.
 */
using System.Threading.Tasks;
using VDIBackend.Models;

namespace VDIBackend.TemplateControls;

public interface ITemplateControlWaiter<TCloneInfo, TTemplateInfo>
{
    Task WaitForCloneTemplateToGuest(string guestName, TCloneInfo cloneInfo, WaiterTimeout timeout);
    Task WaitForConvertGuestToTemplate(string guestID, TTemplateInfo templateInfo, WaiterTimeout timeout);
    Task WaitForConvertTemplateToGuest(string templateID, WaiterTimeout timeout);
}
