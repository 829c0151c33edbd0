/*
 * Exposes three support endpoints that each turn a form-bound SendSupport request into a
 * SendSupportRequestProcModel and run SendSupportRequestProc. Every action follows the same order:
 * give the request the injected file manager, set the support type, populate the proc model from
 * CurrentModel, then await ProcessRequest. SendReport and SendDownload use FullSystemReport while
 * SendEmail uses SupportRequestEmail. After the proc runs, SendEmail removes temporary attachment
 * files and SendDownload returns the generated archive as a file, then deletes it from disk.
 */
using Microsoft.AspNetCore.Mvc;

using System.Management.Automation;

using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.DataTransferObjects.Support;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [RASGroupController("6-Help and Support", "Support")]
    [ApiController]
    public class SupportController : RASBaseController
    {
        /// <summary>
        /// Unlike the template controllers, this one also passes an IFileManager to the base, read
        /// below as FileManager for attachments and the report archive.
        /// </summary>
        public SupportController(IHeaderService headerService, IFileManager fileManager) : base(headerService, fileManager) { }

        /// <summary>
        /// Send system report
        /// </summary>
        /// <response code="200">Operation was successful. Return value contains the report as a zip file</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        [HttpPost("SendSystemReport")]
        [ProducesResponseType(typeof(RASAdminEngine.Core.OutputModels.SendSupportReport), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [RASOperation(typeof(RASAdminEngine.Processes.CmdsProc.SendSupportRequestProcModel), typeof(RASAdminEngine.Processes.CmdsProc.SendSupportRequestProc), "__AllParameterSets", OverrideExecuteProcess = false)]
        [RASGroupOperation("System Reports")]
        public async Task<IActionResult> SendReport([FromForm] SendSupport request)
        {
            // The file manager and support type are set before PopulateProcModel, the order all
            // three actions keep.
            request.SetFileManager(FileManager);
            // FullSystemReport picks the report flow; SendEmail reaches the same proc with
            // SupportRequestEmail instead.
            request.SetSupportRequestType(RASAdminEngine.Core.SupportType.FullSystemReport);
            // CurrentModel is cast to the model type named in the RASOperation attribute; the cast
            // throws if it holds any other type.
            var procModel = request.PopulateProcModel<RASAdminEngine.Processes.CmdsProc.SendSupportRequestProcModel>((RASAdminEngine.Processes.CmdsProc.SendSupportRequestProcModel)this.CurrentModel);
            // Unlike the empty-bodied actions in the template controllers, this one calls
            // ProcessRequest itself and returns its result unchanged as the 200 body.
            return Ok(
                await ProcessRequest<RASAdminEngine.Processes.CmdsProc.SendSupportRequestProc>(procModel).ConfigureAwait(true)
            );
        }

        /// <summary>
        /// Send support request
        /// </summary>
        /// <response code="200">Operation was successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="412">Unable to retrieve the incident reference generator URL</response>
        [HttpPost("SendSupportRequest")]
        [ProducesResponseType(typeof(RASAdminEngine.Core.OutputModels.EmailSupportRequest), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status412PreconditionFailed)]
        [RASOperation(typeof(RASAdminEngine.Processes.CmdsProc.SendSupportRequestProcModel), typeof(RASAdminEngine.Processes.CmdsProc.SendSupportRequestProc), "__AllParameterSets", OverrideExecuteProcess = false)]
        public async Task<IActionResult> SendEmail([FromForm] SendSupport request)
        {
            request.SetFileManager(FileManager);
            request.SetSupportRequestType(RASAdminEngine.Core.SupportType.SupportRequestEmail);
            var procModel = request.PopulateProcModel<RASAdminEngine.Processes.CmdsProc.SendSupportRequestProcModel>((RASAdminEngine.Processes.CmdsProc.SendSupportRequestProcModel)this.CurrentModel);

            // The result is held in a local so the temporary attachments can be removed before the
            // response is built.
            var result = await ProcessRequest<RASAdminEngine.Processes.CmdsProc.SendSupportRequestProc>(procModel).ConfigureAwait(true);
            // Attachment files are removed only after the awaited proc call, so they stay on disk
            // while it runs.
            request.DeleteTmpAttachmentFiles();
            return Ok(result);
        }

        /// <summary>
        /// Send system report
        /// </summary>
        /// <response code="200">Operation was successful. Return value contains the report as a zip file</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        [HttpGet("DownloadReport")]
        [ProducesResponseType(typeof(FileStreamResult), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [RASOperation(typeof(RASAdminEngine.Processes.CmdsProc.SendSupportRequestProcModel), typeof(RASAdminEngine.Processes.CmdsProc.SendSupportRequestProc), "__AllParameterSets", OverrideExecuteProcess = false)]
        [RASGroupOperation("System Reports")]
        public async Task<IActionResult> SendDownload([FromForm] SendSupport request)
        {
            request.SetFileManager(FileManager);
            request.SetSupportRequestType(RASAdminEngine.Core.SupportType.FullSystemReport);
            var procModel = request.PopulateProcModel<RASAdminEngine.Processes.CmdsProc.SendSupportRequestProcModel>((RASAdminEngine.Processes.CmdsProc.SendSupportRequestProcModel)this.CurrentModel);


            // The proc result is cast to SaveZipSupportRequest to reach ArchivePath; any other
            // result type throws InvalidCastException.
            var result = (RASAdminEngine.Core.OutputModels.SaveZipSupportRequest) await ProcessRequest<RASAdminEngine.Processes.CmdsProc.SendSupportRequestProc>(procModel).ConfigureAwait(true); ;
            // The archive is read into a stream before it is deleted two lines below, so the
            // response does not depend on the file still existing.
            var file = FileManager.ReadToMemoryStream(result.ArchivePath);
            // Path.GetFileName keeps only the last segment, so reports\sys.zip becomes sys.zip as
            // the download name.
            var name = Path.GetFileName(result.ArchivePath);
            FileManager.Delete(result.ArchivePath);
            // application/octet-stream with the archive's own name makes clients treat the body as
            // a file download.
            return File(file, "application/octet-stream", name);
        }
    }
}
