/*
 * Serves RD Session Host status through two GET routes under api/RDS/Host. The "status" route
 * lists hosts filtered by the SiteId and Server query values and returns an RDSHostSysInfo array.
 * The "{id}/status" route returns a single RDSHostSysInfo for one host. Both bind
 * StatusLevel.Normal and name the same model and process types in RASOperation. They differ only
 * in the name given as its third argument: Server for the list and Id for the single host.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The prefix is a literal rather than [controller], so these routes share api/RDS/Host with
    /// the session and command controllers. Only the trailing "status" and "{id}/status" segments
    /// tell them apart.
    /// </summary>
    [ApiController]
    [Route("api/RDS/Host")]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host", "Status")]
    public class RDSHostStatusController : RASBaseController
    {
        /// <summary>
        /// Only forwards IHeaderService to RASBaseController; the class keeps no state of its own.
        /// </summary>
        public RDSHostStatusController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Get status
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="SiteId"></param>
        [BindFromController<StatusLevel>(StatusLevel.Normal)]
        [HttpGet("status")]
        [ProducesResponseType(typeof(RDSHostSysInfo[]), 200)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Incorrect credentials or site does not exists
        [RASOperation(typeof(GetRDSHostStatusProcModel), typeof(GetRDSHostStatusProc), nameof(Server))]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Server) { }

        /// <summary>
        /// Get status
        /// </summary>
        /// <param name="id"></param>
        [BindFromController<StatusLevel>(StatusLevel.Normal)]
        [HttpGet("{id}/status")]
        [ProducesResponseType(typeof(RDSHostSysInfo), 200)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Incorrect credentials or site does not exists
        [RASOperation(typeof(GetRDSHostStatusProcModel), typeof(GetRDSHostStatusProc), nameof(GetRDSHostStatusProcModel.Id))]
        public void Get(uint id) { }
    }
}
