using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.GatewayProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [RASGroupController("0-Infrastructure/Secure Gateways", "0-Basic Operations")]
    [ApiController]
    public class GatewayController : RASBaseController
    {
        /// <summary>
        /// Creates a new instance of GatewayController
        /// </summary>
        public GatewayController(IHeaderService headerService, IFileManager fileManager) : base(headerService, fileManager) { }

        /// <summary>
        /// Retrieves all the Secure Gateways managed in the specified site
        /// </summary>
        /// <param name="SiteId">The Site Id</param>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(RASAdminEngine.Core.OutputModels.Gateway[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetGatewayProcModel), typeof(GetGatewayProc), nameof(GetGatewayProcModel.Server))]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Server)
        {
        }

        /// <summary>
        /// Retrieves the specified Secure Gateway
        /// </summary>
        /// <param name="id">The gateway Id</param>
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(RASAdminEngine.Core.OutputModels.Gateway))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetGatewayProcModel), typeof(GetGatewayProc), nameof(GetGatewayProcModel.Id))]
        public void Get(uint id)
        {

        }

        /// <summary>
        /// Creates a new Secure Gateway
        /// </summary>
        [HttpPost]
        [ProducesResponseType(201, Type = typeof(RASAdminEngine.Core.OutputModels.Gateway))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewGatewayProc), nameof(NewGatewayProcModel.Server))]
        public void Create([InputModel] NewGatewayProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noRestart, [BindFromQuery] bool? noFireWallRules)
        {
        }

        /// <summary>
        /// Uploads or updates an Certificate for a Gateway
        /// </summary>
        /// <param name="certificateFile">The Certificate file</param>
        /// <param name="privateKeyFile">The Private Key file</param>
        /// <param name="id">The Gateway Id</param>
        [HttpPost("{id}/Certificate")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(SetGatewayProcModel), typeof(SetGatewayProc), nameof(SetGatewayProcModel.Id), FileDirectory = "Certificates")]
        public void CreateCertificate(IFormFile certificateFile, IFormFile privateKeyFile, uint id)
        {
        }

        /// <summary>
        /// Uploads .pfx file to configure and install the Secure Gateway certificate and private key.
        /// </summary>
        /// <param name="pfxFile">The .pfx file</param>
        /// <param name="pfxPassword">The .pfx file password</param>
        /// <param name="id">The Gateway Id</param>
        [HttpPost("{id}/PrivateKey")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(SetGatewayProcModel), typeof(SetGatewayProc), nameof(SetGatewayProcModel.Id), FileDirectory = "Certificates")]
        public void UploadPfxFile(IFormFile pfxFile, [FromHeader] string pfxPassword, uint id)
        {
        }

        /// <summary>
        /// Updates a Secure Gateway
        /// </summary>
        /// <param name="id">The gateway Id</param>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetGatewayProc), nameof(SetGatewayProcModel.Id))]
        public void Set([InputModel] SetGatewayProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Deletes the specified Secure Gateway
        /// </summary>
        /// <param name="id">The gateway Id</param>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveGatewayProcModel), typeof(RemoveGatewayProc), nameof(RemoveGatewayProcModel.Id))]
        public void Remove([BindFromQuery] bool? noUninstall, [BindFromQuery] string username, [FromHeader] string password, uint id)
        {
        }
    }
}
