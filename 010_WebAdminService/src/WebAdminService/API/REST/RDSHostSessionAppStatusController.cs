using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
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
    /// RD Session Host (02-Host) -> Session Status and Processes
    /// </summary>
    [Route("api/RDS/Host")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host", "Processes")]
    [BindFromController<StatusLevel>(StatusLevel.ApplicationLevelStatus)]
    public class RDSHostSessionAppStatusController
        : RASBaseController
    {
        /// <summary>
        /// The class-level StatusLevel.ApplicationLevelStatus binding applies to all four actions.
        /// GetBySite has no id in its path: SiteId and Server come from the query and the key is
        /// "Server", while the others key on "Id". Its template "sessions/processes" has one
        /// segment fewer than "{id}/sessions/processes", so the two never match the same URL. Only
        /// GetBySessionIdAndPid returns a single ServerAppInfo; the other three return arrays.
        /// </summary>
        public RDSHostSessionAppStatusController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Get all processes from all sessions of the RD Session Host (that are registered in the RDS Tenant Server)
        /// </summary>
        /// <remarks>Rfe.: RDSPS-15</remarks>
        /// <param name="SiteId">ID for the SITE, is an unique identifier and automatically provided to the client upon request for the catalog page.
        /// <para>Used as a parameter in cases where the used web client is the Offline Management Console.</para></param>
        /// <param name="Server">RD Session Host PRIMARY/UNIQUE NAME that use any alphabetic letters (A-z), special characters like @ # $ % & [ ] ! ? - ; , . + / \ = ( ) { } ', string format doesn't support '*' and ''', TGUID object type (8-4-4-4-12), or number for Catalog ID</param>
        /// <response code="200">Returns all processes from all sessions of the informed RDS Session Host</response>
        [HttpGet("sessions/processes")]
        [ProducesResponseType(typeof(ServerAppInfo[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSHostProcessStatusProcModel), typeof(GetRDSHostProcessStatusProc), "Server")]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Server)
        {
        }

        /// <summary>
        /// Get all processes from all sessions of the RD Session Host (that are registered in the RDS Tenant Server)
        /// </summary>
        /// <remarks>Rfe.: RDSPS-15</remarks>
        /// <param name="id">MUST inform a RD Session Host ID</param>
        /// <response code="200">Returns all processes from all sessions of the informed RDS Session Host</response>
        [HttpGet("{id}/sessions/processes")]
        [ProducesResponseType(typeof(ServerAppInfo[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSHostProcessStatusProcModel), typeof(GetRDSHostProcessStatusProc), "Id")]
        public void Get(uint id)
        {
        }

        /// <summary>
        /// Get all processes from all sessions of the RD Session Host, filtered by Session ID (that are registered in the RDS Tenant Server)
        /// </summary>
        /// <remarks>Rfe.: RDSPS-15</remarks>
        /// <param name="id">MUST inform a RD Session Host ID</param>
        /// <param name="sessionId">MUST inform a RD Session ID (Sid)</param>
        /// <response code="200">Returns all processes from all sessions of the informed RDS Session Host</response>
        [HttpGet("{id}/sessions/{sessionId}/processes")]
        [ProducesResponseType(typeof(ServerAppInfo[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSHostProcessStatusProcModel), typeof(GetRDSHostProcessStatusProc), "Id")]
        public void GetBySessionId(uint id, uint sessionId)
        {
        }

        /// <summary>
        /// Get all processes from all sessions of the RD Session Host, filtered by Session ID (that are registered in the RDS Tenant Server)
        /// </summary>
        /// <remarks>Rfe.: RDSPS-15</remarks>
        /// <param name="id">MUST inform a RD Session Host ID</param>
        /// <param name="sessionId">MUST inform a RD Session ID (Sid)</param>
        /// <param name="processId">MUST inform a RD Session Process ID (Pid)</param>
        /// <response code="200">Returns the process from all sessions of the informed RDS Session Host</response>
        [HttpGet("{id}/sessions/{sessionId}/processes/{processId}")]
        [ProducesResponseType(typeof(ServerAppInfo), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSHostProcessStatusProcModel), typeof(GetRDSHostProcessStatusProc), "Id")]
        public void GetBySessionIdAndPid(uint id, uint sessionId, uint processId)
        {
        }
    }
}
