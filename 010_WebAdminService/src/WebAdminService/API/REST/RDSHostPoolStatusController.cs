using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// RD Session Host -> HostPool -> RDSHostPoolStatusController
    /// </summary>
    [Route("api/RDS/HostPool")]
    [RASGroupController("0-Infrastructure/RD Session Hosts/3-Host Pool", "Status")]
    [ApiController]
    public class RDSHostPoolStatusController
        : RASBaseController
    {
        /// <summary>
        /// The literal segment "status" outranks the "{id}" parameter in RDSHostPoolController, so
        /// GET api/RDS/HostPool/status reaches GetBySite here and not Get(uint id). GetBySite
        /// returns an array because a site can hold several pools, while Get returns one status by
        /// id.
        /// </summary>
        public RDSHostPoolStatusController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Get the RDS Host Pool status
        /// </summary>
        /// <remarks>Rfe.: RDSPS-10</remarks>
        /// <param name="SiteId">ID for the SITE, is an unique identifier and automatically provided to the client upon request for the catalog page.
        /// <para>Used as a parameter in cases where the used web client is the Offline Management Console.</para></param>
        /// <param name="Name">RDS Host Pool PRIMARY/UNIQUE NAME that use any alphabetic letters (A-z), special characters like @ # $ % & [ ] ! ? - ; , . + / \ = ( ) { } ', string format doesn't support '*' and ''', TGUID object type (8-4-4-4-12), or number for Catalog ID</param>
        /// <response code="200">Returns RDS Host Pool status</response>
        [HttpGet("status")]
        [ProducesResponseType(typeof(RDSHostPoolStatus[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSHostPoolStatusProcModel), typeof(GetRDSHostPoolStatusProc), "Name")]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Name)
        {
        }

        /// <summary>
        /// Get the RDS Host Pool status
        /// </summary>
        /// <remarks>Rfe.: RDSPS-10</remarks>
        /// <param name="id">MUST inform a RDS Host Pool ID</param>
        /// <response code="200">Returns RDS Host Pool status</response>
        [HttpGet("{id}/status")]
        [ProducesResponseType(typeof(RDSHostPoolStatus), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSHostPoolStatusProcModel), typeof(GetRDSHostPoolStatusProc), "Id")]
        public void Get(uint id)
        {
        }
    }
}
