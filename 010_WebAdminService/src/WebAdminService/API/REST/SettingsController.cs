/*
 * Exposes farm settings operations under "api/Settings": apply, export and import. Export is the
 * one action with a body. It points the export proc at a temporary file, runs it, reads the file
 * into memory, deletes it and streams the bytes back. Apply and Import declare their procs through
 * RASOperation with empty bodies.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Processes.CmdsProc;
using RASAdminEngine.Processes.SettingsProc;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("1-Farm settings", "Settings")]
    public class SettingsController : RASBaseController
    {
        /// <summary>
        /// The file manager is passed to the base controller; Export reaches it through the
        /// FileManager property.
        /// </summary>
        public SettingsController(IHeaderService headerService, IFileManager fileManager) : base(headerService, fileManager)
        {
        }

        /// <summary>
        /// The FullSync query flag binds to the apply request.
        /// </summary>
        [RASOperation(typeof(InvokeApplyProcModel), typeof(InvokeApplyProc),"__AllParameterSets")]

        [HttpPost("apply")]

        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public void Apply([BindFromQuery("FullSync")] bool fullSync)
        {}

        /// <summary>
        /// OverrideExecuteProcess is false because Export must set FilePath on the model before
        /// running the proc.
        /// </summary>
        [RASOperation(typeof(InvokeExportSettProcModel), typeof(InvokeExportSettProc),"__AllParameterSets", OverrideExecuteProcess = false)]

        [HttpGet("export")]
        [ProducesResponseType(200)]
        [ProducesResponseType(401)]
        public async Task<IActionResult> Export()
        {
            var procModel = (InvokeExportSettProcModel)CurrentModel;
            // The random name avoids collisions between concurrent exports.
            procModel.FilePath = FileManager.CreateTempFile(Path.GetRandomFileName() + ".dat2");
            // Registering FilePath as a bound parameter marks the value set in code as supplied to
            // the model.
            procModel.AddBoundParameter(nameof(InvokeExportSettProcModel.FilePath));
            await this.ProcessRequest<InvokeExportSettProc>(procModel).ConfigureAwait(true);
            var ms = FileManager.ReadToMemoryStream(procModel.FilePath);
            // The file is deleted only after its contents are copied to a memory stream, so the
            // response does not depend on the file.
            FileManager.Delete(procModel.FilePath);
            return File(ms, "application/octet-stream");
        }

        [RASOperation(typeof(InvokeImportSettProcModel), typeof(InvokeImportSettProc),"__AllParameterSets")]

        [HttpPost("import")]

        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public void Import([BindFromQuery(nameof(RASAdminEngine.Processes.CmdsProc.InvokeImportSettProcModel.FilePath))] IFormFile file)
        {}
    }
}
