/*
 * Takes an uploaded multi-factor authentication vendor file, runs the ImportVendor operation of
 * InvokeMFAProc, and returns its result as 200 OK. The operation is marked OverrideExecuteProcess
 * = false, and the action has a real body that checks the upload, builds the model and calls
 * ProcessRequest itself.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using WebAdminService.Helpers;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Core.Filters;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Processes.MFAProc;
using System.Threading.Tasks;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/Vendors", "0-Basic Operations")]
    [ApiController]
    public class MFAVendorController : RASBaseController
    {
        public MFAVendorController(IHeaderService headerService, IFileManager fileManager) : base(headerService, fileManager)
        {
        }
        [HttpPost("Details")]
        [ProducesResponseType(200, Type = typeof(MFAVendor[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(InvokeMFAProcModel), typeof(InvokeMFAProc), "ImportVendor", ForceParameterSetName = true, ReuseParameterSetName = true, OverrideExecuteProcess = false)]
        public async Task<IActionResult> ImportVendor([BindFromQuery] Core.DataTransferObjects.MFAVendor.ImportMFAVendorDetailsRequest request)
        {
            // A missing VendorFile fails before any model is built, raising RASOperationException
            // with RASGeneralFailureReason.
            if (request.VendorFile == null)
                throw new RASOperationException("Failed to retrieve uploaded certificate file. Make sure the key is correct.", ErrorCode.RASGeneralFailureReason);

            // The controller's FileManager is handed to the request before the model is populated.
            // DeleteTmpCertFiles is later called on this same request object.
            request.SetFileManager(FileManager);
            InvokeMFAProcModel procModel = request.PopulateProcModel<InvokeMFAProcModel>((InvokeMFAProcModel)CurrentModel);

            // ConfigureAwait(true) resumes on the captured context. The temporary files are
            // deleted only after this await returns.
            object result = await ProcessRequest<InvokeMFAProc>(procModel).ConfigureAwait(true);

            request.DeleteTmpCertFiles();
            return Ok(result);
        }
    }
}
