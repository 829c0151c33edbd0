/*
 * Support request body whose PopulateProcModel copies an optional attachment to a temp file and,
 * for diagnostic reports, gives the proc model a temp path for the archive;
 * DeleteTmpAttachmentFiles removes the attachment afterwards.
 */
using Microsoft.AspNetCore.Http;
using RASAdminEngine.Core;
using RASAdminEngine.Processes.CmdsProc;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Core.DataTransferObjects.Support;

public class SendSupport : RASDataTransferObj {
    internal string? pathAttachment;

    public IFormFile? Attachment { get; set; }
    public string? Company { get; set; }
    public string? Fullname { get; set; }
    public string? Message { get; set; }
    public string? Subject { get; set; }
    public SupportType Type { get; set; }

    /// <summary>
    /// Lets the caller set the request type before PopulateProcModel, which reads Type.
    /// </summary>
    public void SetSupportRequestType(SupportType m_type) {
        Type = m_type;
    }

    public override TProcModel PopulateProcModel<TProcModel>(TProcModel procModel) {
        var model = base.PopulateProcModel(procModel) as SendSupportRequestProcModel;

        // Reset on each call so an earlier attachment path is not reused when this request has
        // none.
        pathAttachment = string.Empty;
        if (Attachment != null) {
            pathAttachment = FileManager.CreateTempFile(Path.GetFileName(Attachment?.FileName) ?? ("RASAttach.dat"));
            FileManager.Save(pathAttachment, Attachment!);
            model!.AttachmentPath = pathAttachment;
        }

        if (Type == SupportType.DiagnosticReport) {
            model!.SaveArchiveToPath = FileManager.CreateTempFile();
        }

        return procModel;
    }

    public void DeleteTmpAttachmentFiles() {
        FileManager.Delete(pathAttachment!);
    }
}
