/*
 * Single-shot completion checks for template operations, each reporting whether the operation has
 * finished yet. A waiter can call them repeatedly.
 */
using System.Threading.Tasks;

namespace VDIBackend.TemplateControls;

internal interface ITemplateControlPoller<TCloneInfo, TTemplateInfo>
{
    internal Task<bool> IsCloneTemplateToGuestFinished(string guestName, TCloneInfo cloneInfo);
    internal Task<bool> IsConvertGuestToTemplateFinished(string id, TTemplateInfo templateInfo);
    internal Task<bool> IsConvertTemplateToGuestFinished(string id);
}
