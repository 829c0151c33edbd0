/*
 * Template operations: cloning a template into a named guest, converting in both directions
 * between guest and template, and creating or destroying guest snapshots, each with
 * backend-specific info types.
 */
using System.Threading.Tasks;

namespace VDIBackend.TemplateControls;

public interface ITemplateControl<TCloneInfo, TTemplateInfo, TImageInfo>
{
    Task CloneTemplateToGuest(string templateID, string guestName, TCloneInfo cloneInfo);
    Task ConvertGuestToTemplate(string guestID, TTemplateInfo templateInfo);
    Task ConvertTemplateToGuest(string templateID);
    Task CreateGuestSnapshot(TImageInfo imageInfo);
    Task DestroyGuestSnapshot(TImageInfo imageInfo);
}
