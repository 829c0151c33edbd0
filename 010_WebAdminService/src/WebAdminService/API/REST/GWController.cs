using System;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.GWProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Helpers;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.Parsing;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Gateways controller.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class GWController : RASBaseController
    {
        private readonly IFileManager FileManager;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="headerService"> HeaderService injection.</param>
        /// <param name="fileManager"> FileManager injection.</param>
        public GWController(IHeaderService headerService, IFileManager fileManager) : base(headerService)
        {
            FileManager = fileManager;
        }

        /// <summary>
        /// Get list of gateways by SiteId and Server.
        /// </summary>
        /// <param name="SiteId"> The RD Sites, Unique Identifier associated with gateway. </param>
        /// <param name="Server"> The server hosting the gateway.</param>
        /// <response code="200"> Ok: The request has succeeded. </response>
        /// <response code="401"> Unauthorized: The request does not have valid authentication. </response>
        /// <response code="404"> Not Found: Target resource was not found in the server. </response>
        [ProducesResponseType(typeof(GW[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ParameterSetName = "Server", ModelType = typeof(GetGWProcModel))]
        [HttpGet]
        public async Task<IActionResult> GetBySite([FromQuery] uint SiteId, [FromQuery] string Server)
        {
            var procModel = (GetGWProcModel)CurrentModel;

            procModel.SiteId = SiteId;
            procModel.Server = Server;

            var res = await ProcessRequest<GetGWProc>().ConfigureAwait(true);

            return Ok(res);
        }

        /// <summary>
        /// Get a gateway by Id.
        /// </summary>
        /// <param name="id"> Gateway resource Identifier.</param>
        /// <response code="200"> Ok: The request has succeeded. </response>
        /// <response code="401"> Unauthorized: The request does not have valid authentication. </response>
        /// <response code="404"> Not Found: Target resource was not found in the server. </response>
        [ProducesResponseType(typeof(GW), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ParameterSetName = "Id", ModelType = typeof(GetGWProcModel))]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(uint id)
        {
            var procModel = (GetGWProcModel)CurrentModel;

            procModel.Id = id;

            var res = await ProcessRequest<GetGWProc>().ConfigureAwait(true);

            return Ok(res);
        }

        /// <summary>
        /// Create a new gateway.
        /// </summary>
        /// <response code="201">Created: The request has been fulfilled and resulted in a new resource being created. </response>
        /// <response code="401">Unauthorized: The request does not have valid authentication.</response>
        [ProducesResponseType(typeof(GW), 201)]
        [ProducesResponseType(409)]
        [ProducesResponseType(401)]
        [RASOperation(ParameterSetName = "Server")]
        [HttpPost]
        public async Task<IActionResult> Create([InputModel] NewGWProcModel procModel, [FromQuery] bool? noInstall, [FromQuery] string username, [FromHeader] string password)
        {
            if (procModel == null) throw new RASOperationException($"Failed to bind to {procModel.TypeName()}", RASErrorCategory.InvalidUsage);

            procModel.NoInstall = new SwitchParameter(noInstall ?? false);
            procModel.Username = username;
            procModel.Password = SecureStringConverter.StringToSecureString(password);

            var res = await ProcessRequest<NewGWProc>(procModel).ConfigureAwait(true);

            return StatusCode((int)HttpStatusCode.Created, res);
        }

        /// <summary>
        /// Create a new gateway certificate.
        /// </summary>
        /// <response code="204"> No Content: The request has succeeded but returned no message body.</response>
        /// <response code="401">Unauthorized: The request does not have valid authentication.</response>
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(ModelType = typeof(SetGWProcModel), ParameterSetName = "Id")]
        [HttpPost("{id}/Certificate")]
        public async Task<IActionResult> CreateCertificate([FromForm(Name = "certificateFile")] IFormFile certificateFile, [FromForm(Name = "privateKeyFile")] IFormFile privateKeyFile, uint id)
        {
            if (certificateFile == null) throw new RASOperationException("Failed to retrieve uploaded certificate file. Make sure the key is correct.", RASErrorCategory.InvalidArgument);
            if (privateKeyFile == null) throw new RASOperationException("Failed to retrieve uploaded private key file. Make sure the key is correct.", RASErrorCategory.InvalidArgument);

            var procModel = (SetGWProcModel) CurrentModel;
            procModel.Id = id;

            var dir = FileManager.CreateTempDirectory("Certificates");

            var pathCertificate = FileManager.CreateTempFile("Certificates\\"+UploadFileName(certificateFile.FileName, "Certificate"));
            var pathPrivateKey  = FileManager.CreateTempFile("Certificates\\"+UploadFileName(privateKeyFile.FileName, "PrivateKey"));

            FileManager.Save(pathCertificate, certificateFile);
            FileManager.Save(pathPrivateKey, privateKeyFile);

            procModel.CertificateFile = pathCertificate;
            procModel.PrivateKeyFile = pathPrivateKey;

            try
            {
                var res = await ProcessRequest<SetGWProc>().ConfigureAwait(true);
            }
            finally
            {
                FileManager.Delete(pathCertificate);
                FileManager.Delete(pathPrivateKey);
            }

            return StatusCode((int)HttpStatusCode.NoContent);
        }


        /// <summary>
        /// Set local Gateway external certificate.
        /// </summary>
        /// <response code="204"> No Content: The request has succeeded but returned no message body.</response>
        /// <response code="401">Unauthorized: The request does not have valid authentication.</response>
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(ModelType = typeof(SetGWProcModel), ParameterSetName = "Id")]
        [HttpPost("{id}/PrivateKey")]
        public async Task<IActionResult> UploadPfxFile([FromForm(Name = "pfxFile")] IFormFile pfxFile,[FromHeader]string pfxPassword, uint id)
        {
            if (pfxFile == null) throw new RASOperationException("Failed to retrieve file from form. Make sure the key is correct.", RASErrorCategory.InvalidArgument);

            var procModel = (SetGWProcModel) CurrentModel;
            procModel.Id = id;

            var dir = FileManager.CreateTempDirectory("Certificates");

            var filePath = FileManager.CreateTempFile("Certificates\\"+UploadFileName(pfxFile.FileName, "Certificate"));

            FileManager.Save(filePath, pfxFile);

            if (pfxPassword!=null && pfxPassword.Length>0)
            {
                procModel.PfxPassword=SecureStringConverter.StringToSecureString(pfxPassword);
            }

            procModel.PfxFile = filePath;

            try
            {
                var res = await ProcessRequest<SetGWProc>().ConfigureAwait(true);
            }
            finally
            {
                FileManager.Delete(filePath);
            }

            return StatusCode((int)HttpStatusCode.NoContent);
        }

        private static string UploadFileName(string fileName, string fallback)
        {
            var name = Path.GetFileName(fileName ?? string.Empty);
            return string.IsNullOrEmpty(name) || name == "." || name == ".." ? fallback : name;
        }


        /// <summary>
        /// Update an existing gateway.
        /// </summary>
        /// <param name="id"> Gateway resource Identifier.</param>
        /// <response code="204"> No Content: The request has succeeded but returned no message body.</response>
        /// <response code="404"> Not Found: Target resource was not found in the server. </response>
        [ProducesResponseType(204)]
        [ProducesResponseType(404)]
        [RASOperation(ParameterSetName = "Id")]
        [HttpPut("{id}")]
        [ProducesResponseType(401)]
        public async Task<IActionResult> Set([InputModel] SetGWProcModel procModel, uint id)
        {
            if (procModel == null) throw new RASOperationException($"Failed to bind to {procModel.TypeName()}", RASErrorCategory.InvalidUsage);

            procModel.Id = id;

            var res = await ProcessRequest<SetGWProc>(procModel).ConfigureAwait(true);

            return StatusCode((int)HttpStatusCode.NoContent);
        }


        /// <summary>
        /// Remove an existing gateway.
        /// </summary>
        /// <param name="id"> Gateway resource Identifier.</param>
        /// <response code="204"> No Content: The request has succeeded but returned no message body.</response>
        /// <response code="404">Not Found: The requested URI does not exist. </response>
        [RASOperation(ParameterSetName = "Id")]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [ProducesResponseType(404)]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Remove([InputModel] RemoveGWProcModel procModel, [FromQuery] bool? noUninstall, [FromQuery] string username, [FromHeader] string password, uint id)
        {
            if (procModel == null) throw new RASOperationException($"Failed to bind to {procModel.TypeName()}", RASErrorCategory.InvalidUsage);

            procModel.Id = id;

            procModel.NoUninstall = new SwitchParameter(noUninstall ?? false);
            procModel.Username = username;
            procModel.Password = SecureStringConverter.StringToSecureString(password);

            var res = await ProcessRequest<RemoveGWProc>(procModel).ConfigureAwait(true);

            return StatusCode((int)HttpStatusCode.NoContent);
        }
    }
}
