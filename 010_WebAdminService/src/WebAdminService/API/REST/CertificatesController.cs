/*
 * Exposes certificate management as REST actions, each tied by a RASOperation attribute to a
 * certificate process and its model. Actions with empty bodies carry their whole behaviour in
 * attributes. The actions that set OverrideExecuteProcess = false run the process themselves
 * through ProcessRequest. Those actions stage files through the shared FileManager before the
 * process runs and delete them after it returns. Export reads the process's output file into
 * memory before its temporary files are removed.
 */
using Microsoft.AspNetCore.Http;    
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.CertificateProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.DataTransferObjects.Certificate;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Core.Exceptions;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Handle all certificate operation
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    [RASGroupController("0-Infrastructure/Certificates", "0-Basic Operations")]
    public class CertificatesController : RASBaseController
    {
        /// <summary>
        /// Passes the file manager to the base class, which the upload, request and export actions
        /// below use for temporary files.
        /// </summary>
        public CertificatesController(IHeaderService headerService,IFileManager fileManager) :
            base(headerService, fileManager)
        {
        }
        /// <summary>
        /// Get list of certificates. Note: For Let's Encrypt and pending EnrollmentStatus, PublicKey and Thumbprint should be ignored
        /// </summary>
        [HttpGet()]
        [ProducesResponseType(200, Type = typeof(Certificate[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCertificateProcModel), typeof(GetCertificateProc), "Name")]
        public void GetBySite([BindFromQuery("")] uint SiteId, [BindFromQuery("")] string Name)
        {

        }
        /// <summary>
        /// Uses the same model and process as GetBySite, but with "Id" in place of "Name", so one
        /// certificate is selected by its route id.
        /// </summary>
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(Certificate))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCertificateProcModel), typeof(GetCertificateProc), "Id")]
        public void Get(uint id)
        {

        }

        /// <summary>
        /// ForceParameterSetName ties this action to the "GenerateSelfSigned" set of
        /// NewCertificateProc; the request generation, Let's Encrypt and import actions below
        /// select other sets of the same process.
        /// </summary>
        [HttpPost("GenerateSelfSigned")]
        [ProducesResponseType(201, Type = typeof(Certificate))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewCertificateProc), "GenerateSelfSigned",ForceParameterSetName =true)]
        public void GenerateSelfSigned([InputModel] GenerateSelfSignedCertificateProcModel procModel)
        {

        }

        /// <summary>
        /// The body runs the process itself, because the request file path has to be placed on the
        /// model before NewCertificateProc sees it.
        /// </summary>
        [HttpPost("GenerateRequest")]
        [ProducesResponseType(201, Type = typeof(Certificate))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewCertificateProc), "GenerateRequest", ForceParameterSetName = true, OverrideExecuteProcess = false)]
        public async Task<IActionResult> GenerateRequest([InputModel] GenerateCertificateRequestProcModel procModel)
        { 
            // Creates the "Certificates" temporary directory before a file is created under it.
            var dir = FileManager.CreateTempDirectory("Certificates");
            // The file is created only to obtain a path inside that directory.
            string pathRequest = FileManager.CreateTempFile("Certificates\\RequestCertificate");
            procModel.RequestFile = pathRequest;
            // Deletes the placeholder right away, so only the path reaches the process and no file
            // exists there when it runs.
            FileManager.Delete(pathRequest);

            // RequestFile is set in code rather than read from the request, so it is registered by
            // hand as a bound parameter.
            procModel.AddBoundParameter(nameof(procModel.RequestFile));
            var res = await ProcessRequest<NewCertificateProc>(procModel).ConfigureAwait(true);
            // Removes whatever the process wrote at that path once the result is in hand; only res
            // goes back in the 201 response.
            FileManager.Delete(pathRequest);
            return StatusCode(201, res);
        }

        [HttpPost("GenerateLetsEncrypt")]
        [ProducesResponseType(201, Type = typeof(Certificate))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewCertificateProc), "LetsEncrypt", ForceParameterSetName = true)]
        [RASGroupOperation("Let's Encrypt")]
        public void GenerateLetsEncrypt([InputModel] GenerateLetsEncryptCertificateProcModel procModel)
        {

        }

        /// <summary>
        /// Takes a multipart form instead of an InputModel, so the uploaded files can be copied to
        /// disk before the process runs.
        /// </summary>
        [HttpPost("ImportCertificate")]
        [ProducesResponseType(201, Type = typeof(Certificate))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(ImportCertificateProcModel), typeof(NewCertificateProc),"ImportCert", ForceParameterSetName = true, OverrideExecuteProcess =false)]
        public async Task<IActionResult> ImportCert([FromForm] ImportCertificateRequest request)
        {
            // Both uploads are checked before any temporary file is written; a missing one ends
            // the request with InvalidRequest.
            if (request.CertificateFile == null) throw new RASOperationException("Failed to retrieve uploaded certificate file. Make sure the key is correct.", ErrorCode.InvalidRequest);
            if (request.PrivateKeyFile == null) throw new RASOperationException("Failed to retrieve uploaded private key file. Make sure the key is correct.", ErrorCode.InvalidRequest);

            // Has to come before PopulateProcModel, which relies on the file manager to store the
            // uploads.
            request.SetFileManager(FileManager);
            // CurrentModel is cast to ImportCertificateProcModel, the model type named in this
            // action's RASOperation attribute.
            var procModel = request.PopulateProcModel((ImportCertificateProcModel)CurrentModel);           

            var res = await ProcessRequest<NewCertificateProc>(procModel).ConfigureAwait(true);
            // Cleanup is reached only after ProcessRequest returns.
            request.DeleteTmpCertFiles();

            return StatusCode(201, res);
        }
        [HttpPost("ImportPfx")]
        [ProducesResponseType(201, Type = typeof(Certificate))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(ImportPfxProcModel), typeof(NewCertificateProc),"ImportPfx", ForceParameterSetName = true, OverrideExecuteProcess = false)]
        public async Task<IActionResult> ImportPfx([FromForm] ImportPfxRequest request)
        {
            // Only the PFX file is required here; the error text comes from the NoPfxRetrieved
            // resource.
            if (request.PfxFile == null) throw new RASOperationException(ErrorCode.InvalidRequest, ResourceName.NoPfxRetrieved);

            request.SetFileManager(FileManager);
            // Follows the same order as ImportCert: set the file manager, fill the model, run the
            // process, then delete the staged files.
            var procModel = request.PopulateProcModel((ImportPfxProcModel)CurrentModel);
            var res = await ProcessRequest<NewCertificateProc>(procModel).ConfigureAwait(true);
            request.DeleteTmpCertFiles();

            return StatusCode(201, res);
        }

        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetCertificateProc), "Id")]
        public void Set([InputModel] SetCertificateProcModel procModel, uint id)
        {

        }


        /// <summary>
        /// FileDirectory = "Certificates" names the folder for the uploaded PublicKeyFile, which is
        /// applied through SetCertificateProc.
        /// </summary>
        [HttpPut("{id}/ImportPublicKey")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(SetCertificateProcModel),typeof(SetCertificateProc), "Id", FileDirectory = "Certificates")]
        public void SetPublicKey(IFormFile PublicKeyFile, uint id)
        {

        }

        /// <summary>
        /// Works like SetPublicKey, with the IntermediateFile upload in place of the public key.
        /// </summary>
        [HttpPut("{id}/UpdateIntermediate")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(SetCertificateProcModel), typeof(SetCertificateProc), "Id", FileDirectory = "Certificates")]
        public void UpdateIntermediate(IFormFile IntermediateFile, uint id)
        {

        }

        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCertificateProcModel), typeof(RemoveCertificateProc), "Id")]
        public void Remove(uint id)
        {

        }

        [HttpGet("{id}/Export")]
        [ProducesResponseType(200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeExportCertificateProcModel), typeof(InvokeExportCertificateProc), "Id", OverrideExecuteProcess = false)]
        public async Task<IActionResult> Export(uint id)
        {
            // The process result is cast to RASFiles; its first entry is the path of the exported
            // file.
            var res = (RASFiles)(await ProcessRequest<InvokeExportCertificateProc>(CurrentModel).ConfigureAwait(true));

            // The file is read into memory before DeleteTempFiles runs, so the response stream
            // does not depend on a file that is about to be removed.
            var ms = FileManager.ReadToMemoryStream(res[0]);
            // Path.GetFileName keeps only the last segment, so "C:\\Temp\\site.pfx" is sent as
            // "site.pfx".
            var fileName = Path.GetFileName(res[0]);
            res.DeleteTempFiles();

            return File(ms,"application/octet-stream", fileName);
        }

        /// <summary>
        /// Renew, Retry and Revoke share one model and process and differ only in the AcmeCommand
        /// value supplied through BindFromController.
        /// </summary>
        [HttpPost("{id}/Renew")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(InvokeCertificateProcModel), typeof(InvokeCertificateProc), "Id")]
        [RASGroupOperation("Let's Encrypt")]
        [BindFromController<AcmeCommand>(AcmeCommand.Renew, "")]
        public void RenewCert(uint id)
        {

        }

        [HttpPost("{id}/Retry")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(InvokeCertificateProcModel), typeof(InvokeCertificateProc), "Id")]
        [RASGroupOperation("Let's Encrypt")]
        [BindFromController<AcmeCommand>(AcmeCommand.Retry, "")]
        public void RetryCert(uint id)
        {

        }

        [HttpPost("{id}/Revoke")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(InvokeCertificateProcModel), typeof(InvokeCertificateProc), "Id")]
        [RASGroupOperation("Let's Encrypt")]
        [BindFromController<AcmeCommand>(AcmeCommand.Revoke, "")]
        public void RevokeCert(uint id)
        {

        }
    }
}
