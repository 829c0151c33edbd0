using System;
using System.Management.Automation;
using System.Net;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PAProc;
using RASAdminEngine.Core.Parsing;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Helpers;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Core.Filters;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// PA controller.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class PAController : RASBaseController
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="headerService"> HeaderService injection.</param>
        public PAController(IHeaderService headerService) : base(headerService) { }


        /// <summary>
        /// Get list of PAs by SiteId and Server.
        /// </summary>
        /// <param name="SiteId"> The RD Sites, Unique Identifier associated with PA. </param>
        /// <param name="Server"> The server hosting the PA.</param>
        /// <response code="200"> Ok: The request has succeeded. </response>
        /// <response code="401"> Unauthorized: The request does not have valid authentication. </response>
        /// <response code="404"> Not Found: Target resource was not found in the server. </response>
        [ProducesResponseType(typeof(PA[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ParameterSetName = "Server", ModelType = typeof(GetPAProcModel))]
        [HttpGet]
        public async Task<IActionResult> GetBySite([FromQuery] uint SiteId, [FromQuery] string Server)
        {
            var procModel = (GetPAProcModel)CurrentModel;

            procModel.SiteId = SiteId;
            procModel.Server = Server;

            var res = await ProcessRequest<GetPAProc>().ConfigureAwait(true);

            return Ok(res);
        }

        /// <summary>
        /// Get a PA by id.
        /// </summary>
        /// <param name="id"> PA resource Identifier.</param>
        /// <response code="200"> Ok: The request has succeeded. </response>
        /// <response code="401"> Unauthorized: The request does not have valid authentication. </response>
        /// <response code="404"> Not Found: Target resource was not found in the server. </response>
        [ProducesResponseType(typeof(PA), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(GetPAProcModel), ParameterSetName = "Id")]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(uint id)
        {
            var procModel = (GetPAProcModel)CurrentModel;

            procModel.Id = id;

            var res = await ProcessRequest<GetPAProc>().ConfigureAwait(true);

            return Ok(res);
        }

        /// <summary>
        /// Create a new PA.
        /// </summary>
        /// <response code="201">Created: The request has been fulfilled and resulted in a new resource being created. </response>
        /// <response code="401">Unauthorized: The request does not have valid authentication.</response>
        [ProducesResponseType(typeof(PA), 201)]
        [ProducesResponseType(409)]
        [ProducesResponseType(401)]
        [RASOperation(ParameterSetName = "Server")]
        [HttpPost]
        public async Task<IActionResult> Create([InputModel] NewPAProcModel procModel, [FromQuery] bool? noInstall, [FromQuery] string username, [FromHeader] string password)
        {
            if (procModel == null) throw new RASOperationException($"Failed to bind to {procModel.TypeName()}", RASErrorCategory.InvalidUsage);

            procModel.NoInstall = new SwitchParameter(noInstall ?? false);
            procModel.Username = username;
            procModel.Password = SecureStringConverter.StringToSecureString(password);

            var res = await ProcessRequest<NewPAProc>(procModel).ConfigureAwait(true);

            return StatusCode((int)HttpStatusCode.Created, res);
        }

        /// <summary>
        /// Update an existing PA.
        /// </summary>
        /// <param name="id"> PA resource Identifier.</param>
        /// <response code="204"> No Content: The request has succeeded but returned no message body.</response>
        /// <response code="404"> Not Found: Target resource was not found in the server. </response>
        [RASOperation(ParameterSetName = "Id")]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(204)]
        [HttpPut("{id}")]
        public async Task<IActionResult> Set([InputModel] SetPAProcModel procModel, uint id)
        {
            if (procModel == null) throw new RASOperationException($"Failed to bind to {procModel.TypeName()}", RASErrorCategory.InvalidUsage);

            procModel.Id = id;

            var res = await ProcessRequest<SetPAProc>(procModel).ConfigureAwait(true);

            return StatusCode((int)HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Remove an existing PA.
        /// </summary>
        /// <param name="id"> PA resource Identifier.</param>
        /// <response code="204"> No Content: The request has succeeded but returned no message body.</response>
        /// <response code="404">Not Found: The requested URI does not exist. </response>
        [RASOperation(ParameterSetName = "Id")]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Remove([InputModel] RemovePAProcModel procModel, [FromQuery] bool? noUninstall, [FromQuery] string username, [FromHeader] string password, uint id)
        {
            if (procModel == null) throw new RASOperationException($"Failed to bind to {procModel.TypeName()}", RASErrorCategory.InvalidUsage);

            procModel.Id = id;

            procModel.NoUninstall = new SwitchParameter(noUninstall ?? false);
            procModel.Username = username;
            procModel.Password = SecureStringConverter.StringToSecureString(password);

            var res = await ProcessRequest<RemovePAProc>(procModel).ConfigureAwait(true);

            return StatusCode((int)HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Get list of PAs system information by SiteId.
        /// </summary>
        /// <response code="200">Ok: The request has succeeded.</response>
        /// <response code="401"> Unauthorized: The request does not have valid authentication. </response>
        [ProducesResponseType(typeof(PASysInfo[]),200)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(GetPAStatusProcModel), ParameterSetName = "Server")]
        [HttpGet("status")]
        [ProducesResponseType(401)]
        public async Task<IActionResult> GetStatusBySite([FromQuery] uint SiteId, [FromQuery] string Server)
        {
            var procModel = (GetPAStatusProcModel)CurrentModel;

            procModel.SiteId = SiteId;
            procModel.Server = Server;

            var res = await ProcessRequest<GetPAStatusProc>().ConfigureAwait(true)??Array.Empty<PASysInfo>();

            return Ok(res);
        }


        /// <summary>
        /// Get System information of PA by Id.
        /// </summary>
        /// <param name="id"> PA resource Identifier.</param>
        /// <response code="200">OK: The request has succeeded.</response>
        /// <response code="404">Not Found: The requested resource couldn't be found.</response>
        [ProducesResponseType(typeof(PASysInfo), 200)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(GetPAStatusProcModel), ParameterSetName = "Id")]
        [HttpGet("{id}/status")]
        [ProducesResponseType(401)]
        public async Task<IActionResult> GetStatus(uint id)
        {
            var procModel = (GetPAStatusProcModel)CurrentModel;

            procModel.Id= id;

            var res = await ProcessRequest<GetPAStatusProc>().ConfigureAwait(true)??new PASysInfo();

            return Ok(res);
        }

        /// <summary>
        /// Update the priority of a PA.
        /// </summary>
        /// <param name="id"> PA resource Identifier.</param>
        /// <response code="204"> No Content: The request has succeeded but returned no message body.</response>
        /// <response code="404"> Not Found: Target resource was not found in the server. </response>
        [RASOperation(ParameterSetName = "Id")]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [HttpPut("{id}/priority")]
        public async Task<IActionResult> SetPriority([InputModel] SetPAPriorityProcModel procModel, uint id)
        {
            if (procModel == null) throw new RASOperationException($"Failed to bind to {procModel.TypeName()}", RASErrorCategory.InvalidUsage);

            procModel.Id = id;

            var res = await ProcessRequest<SetPAPriorityProc>(procModel).ConfigureAwait(true);

            return StatusCode((int)HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Promote a PA to master.
        /// </summary>
        /// <param name="id"> PA resource Identifier.</param>
        /// <response code="204"> No Content: The request has succeeded but returned no message body.</response>
        /// <response code="404"> Not Found: Target resource was not found in the server. </response>
        [RASOperation(ParameterSetName = "Id")]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [HttpPost("{id}/promote")]
        public async Task<IActionResult> PromoteToMaster([InputModel] InvokePAPromoteProcModel procModel, uint id)
        {
            if (procModel == null) throw new RASOperationException($"Failed to bind to {procModel.TypeName()}", RASErrorCategory.InvalidUsage);

            procModel.Id = id;

            var res = await ProcessRequest<InvokePAPromoteProc>(procModel).ConfigureAwait(true);

            return StatusCode((int)HttpStatusCode.NoContent);
        }
    }
}
