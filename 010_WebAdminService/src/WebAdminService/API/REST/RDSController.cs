using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.Parsing;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Helpers;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using Microsoft.AspNetCore.Mvc.Versioning;
using System;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;

namespace WebAdminService.API.REST
{
	/// <summary>
	/// RDSController class.
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
    public class RDSController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RDSController"/> class.
        /// <param name="headerService">New header service <see cref="IHeaderService" />.</param>
        /// </summary>
        public RDSController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// GetBySite.
        /// </summary>
        /// <param name="SiteId">Site ID for RDS (optional).</param>
        /// <param name="Server">Server for RDS (optional).</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ModelType = typeof(GetRDSProcModel), ParameterSetName = "Server")]
        [HttpGet]
        [ProducesResponseType(typeof(RDS[]), 200)]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        public async Task<IActionResult> GetBySite([FromQuery] uint SiteId, [FromQuery] string Server)
        {
            //Process Model
            var procModel = (GetRDSProcModel) CurrentModel;
            procModel.SiteId = SiteId;
            procModel.Server = Server;

            //Process
            var res = await ProcessRequest<GetRDSProc>().ConfigureAwait(true);

            return Ok(res);
        }

        /// <summary>
        /// Get.
        /// </summary>
        /// <param name="id">Resource Id.</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ModelType = typeof(GetRDSProcModel), ParameterSetName = "Id")]
        [HttpGet("{id}")]
        [ProducesResponseType(typeof(RDS), 200)]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        public async Task<IActionResult> Get(uint id)
        {
            //Process Model
            var procModel = (GetRDSProcModel) CurrentModel;
            procModel.Id = id;

            //Process
            var res = await ProcessRequest<GetRDSProc>().ConfigureAwait(true);

            return Ok(res);
        }

        /// <summary>
        /// Create.
        /// </summary>
        /// <param name="procModel">Process model <see cref="NewRDSProcModel" />.</param>
        /// <param name="noInstall">Install the RDS role (optional).</param>
        /// <param name="username">User name executing RDS create (optional).</param>
        /// <param name="password">Password of the user executing RDS create (optional).</param>
        /// <param name="noRestart">Disable restart (optional).</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ParameterSetName = "Server")]
        [HttpPost]
        [ProducesResponseType(typeof(RDS), 201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public async Task<IActionResult> Create([InputModel] NewRDSProcModel procModel, [FromQuery] bool? noInstall, [FromQuery] string username, [FromHeader] string password, [FromQuery] bool? noRestart)
        {
            //Process Model
            if (procModel == null)
                throw new RASOperationException($"Failed to bind to {TypeHelper.TypeName(procModel)}",
	                RASErrorCategory.PROCESS_MODEL);
            procModel.NoInstall = noInstall ?? default;
            procModel.Username = username;
            procModel.Password = SecureStringConverter.StringToSecureString(password);
            procModel.NoRestart = noRestart ?? default;

            //Process
            var res = await ProcessRequest<NewRDSProc>(procModel)
                .ConfigureAwait(true);

            return StatusCode(201, res);
        }

        /// <summary>
        /// Set.
        /// </summary>
        /// <param name="procModel">Process model <see cref="SetRDSProcModel" />.</param>
        /// <param name="id">Resource Id.</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ParameterSetName = "Id")]
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> Set([InputModel] SetRDSProcModel procModel, uint id)
        {
            //Process Model
            if (procModel == null)
                throw new RASOperationException($"Failed to bind to {TypeHelper.TypeName(procModel)}",
	                RASErrorCategory.PROCESS_MODEL);
            procModel.Id = id;

            //Process
            var res = await ProcessRequest<SetRDSProc>(procModel)
                .ConfigureAwait(true);

            return StatusCode(204);
        }

        /// <summary>
        /// Remove.
        /// </summary>
        /// <param name="procModel">Process model <see cref="RemoveRDSProcModel" />.</param>
        /// <param name="noUninstall">Remove the RDS role (optional).</param>
        /// <param name="username">User name for remove RDS operation (optional).</param>
        /// <param name="password">Password of user for remove RDS operation (optional).</param>
        /// <param name="id">Resource Id.</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ParameterSetName = "Id")]
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> Remove([InputModel] RemoveRDSProcModel procModel, [FromQuery] bool? noUninstall, [FromQuery] string username, [FromHeader] string password, uint id)
        {
            //Process Model
            if (procModel == null)
                throw new RASOperationException($"Failed to bind to {TypeHelper.TypeName(procModel)}",
	                RASErrorCategory.PROCESS_MODEL);
            procModel.Id = id;
            procModel.NoUninstall = noUninstall ?? default;
            procModel.Username = username;
            procModel.Password = SecureStringConverter.StringToSecureString(password);

            //Process
            var res = await ProcessRequest<RemoveRDSProc>(procModel)
                .ConfigureAwait(true);

            return StatusCode(204);
        }
    }
}
