/*
 * Serves enrollment server status under the fixed route api/EnrollmentServer, which is the same
 * base that EnrollmentServerController reaches through its [controller] token. GetStatusBySite
 * lists the statuses for a site, with an optional Server filter, and GetStatus returns one status
 * by id. Both actions share one model and one process and differ only in the member name given to
 * RASOperation.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.EnrollmentServerProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;


namespace WebAdminService.API.REST
{
    /// <summary>
    /// The path is fixed because [controller] would give api/EnrollmentServerStatus. A request to
    /// GET api/EnrollmentServer/Status matches the literal Status segment ahead of the {id}
    /// template.
    /// </summary>
    [Route("api/EnrollmentServer")]
    [ApiController]
    [RASGroupController("0-Infrastructure/Enrollment Servers", "Status")]
    public class EnrollmentServerStatusController : RASBaseController
    {
        public EnrollmentServerStatusController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Gets the Enrollment Server status by site Id
        /// Server i s optional
        /// </summary>
        [HttpGet("Status")]
        [ProducesResponseType(200, Type = typeof(EnrollmentServerStatus[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetEnrollmentServerStatusProcModel), typeof(GetEnrollmentServerStatusProc), nameof(GetEnrollmentServerStatusProcModel.Server))]
        public void GetStatusBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Server) { }

        /// <summary>
        /// Gets the Enrollment Server status by ID
        /// </summary>
        [HttpGet("{id}/Status")]
        [ProducesResponseType(200, Type = typeof(EnrollmentServerStatus))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetEnrollmentServerStatusProcModel), typeof(GetEnrollmentServerStatusProc), nameof(GetEnrollmentServerStatusProcModel.Id))]
        public void GetStatus(uint id) { }
    }
}
