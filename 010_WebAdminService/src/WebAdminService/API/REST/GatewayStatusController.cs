/*
 * Serves Secure Gateway status information. One action lists the status of the gateways in a site,
 * optionally narrowed by Server, and the other returns one gateway's status by id. Both map to
 * GetGatewayStatusProc, choosing the Server or the Id parameter set.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.GatewayProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The route is fixed to api/Gateway rather than [controller], so the status routes sit beside
    /// the gateway routes. ASP.NET Core ranks the literal "status" segment above "{id}", so GET
    /// api/Gateway/status reaches this controller.
    /// </summary>
    [Route("api/Gateway")]
    [RASGroupController("0-Infrastructure/Secure Gateways", "Status")]
    [ApiController]
    public class GatewayStatusController : RASBaseController
    {

        public GatewayStatusController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Retrieves all the Secure Gateways and its status managed in the specified site
        /// </summary>
        /// <param name="SiteId">The Site Id</param>
        [HttpGet("status")]
        [ProducesResponseType(200, Type = typeof(RASAdminEngine.Core.OutputModels.GatewaySysInfo[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetGatewayStatusProcModel), typeof(GetGatewayStatusProc), nameof(GetGatewayStatusProcModel.Server))]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Server)
        {
        }

        /// <summary>
        /// Retrieves the Secure Gateway Status info
        /// </summary>
        /// <param name="id">The gateway Id</param>
        [HttpGet("{id}/status")]
        [ProducesResponseType(200, Type = typeof(RASAdminEngine.Core.OutputModels.GatewaySysInfo))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetGatewayStatusProcModel), typeof(GetGatewayStatusProc), nameof(GetGatewayStatusProcModel.Id))]
        public void Get(uint id)
        {
        }
    }
}
