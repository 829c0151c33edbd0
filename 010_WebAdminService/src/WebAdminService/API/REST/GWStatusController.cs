using System.Threading.Tasks;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.GWProc;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Gateways controller.
    /// </summary>
    [Route("api/GW")]
    [ApiController]
    public class GWStatusController : RASBaseController
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="headerService"> HeaderService injection.</param>
        public GWStatusController(IHeaderService headerService) : base(headerService) { }


        /// <summary>
        /// Get list of gateways system information by SiteId.
        /// </summary>
        /// <response code="200">Ok: The request has succeeded.</response>
        /// <response code="401"> Unauthorized: The request does not have valid authentication. </response>
        [ProducesResponseType(typeof(GWSysInfo[]), 200)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(GetGWStatusProcModel), ParameterSetName = "Server")]
        [HttpGet("status")]
        [ProducesResponseType(401)]
        public async Task<IActionResult> GetBySite([FromQuery] uint SiteId, [FromQuery] string Server)
        {
            // The controller is routed under api/GW, so this answers GET api/GW/status next to
            // GWController's GET api/GW. Changing the route moves these URLs.
            var procModel = (GetGWStatusProcModel)CurrentModel;

            // Both values go onto CurrentModel before ProcessRequest, which is given no model of
            // its own.
            procModel.SiteId = SiteId;
            procModel.Server = Server;

            var res = await ProcessRequest<GetGWStatusProc>().ConfigureAwait(true);

            return Ok(res);
        }


        /// <summary>
        /// Get System information of gateway by Id..
        /// </summary>
        /// <param name="id"> Gateway resource Identifier.</param>
        /// <response code="200">OK: The request has succeeded.</response>
        /// <response code="404">Not Found: The requested resource couldn't be found.</response>
        [ProducesResponseType(typeof(GWSysInfo), 200)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(GetGWStatusProcModel), ParameterSetName = "Id")]
        [HttpGet("{id}/status")]
        [ProducesResponseType(401)]
        public async Task<IActionResult> Get(uint id)
        {
            // The cast must match GetGWStatusProcModel named in the RASOperation attribute, or it
            // throws InvalidCastException.
            var procModel = (GetGWStatusProcModel)CurrentModel;

            // Fills the "Id" parameter set that this action declares.
            procModel.Id = id;

            var res = await ProcessRequest<GetGWStatusProc>().ConfigureAwait(true);

            return Ok(res);
        }
    }
}
