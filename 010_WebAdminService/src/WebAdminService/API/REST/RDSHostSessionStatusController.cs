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
    /// Status level Extended is bound once on the class, so every action here gets it.
    /// RDSHostStatusController shares the api/RDS/Host prefix, so its status paths and the sessions
    /// paths below must stay distinct.
    /// </summary>
    [ApiController]
    [Route("api/RDS/Host")]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host", "Sessions")]
    [BindFromController<StatusLevel>(StatusLevel.Extended)]
    public class RDSHostSessionStatusController : RASBaseController
    {
        /// <summary>
        /// The action bodies are empty, so what each request returns is set by the attributes on
        /// the action, not by code in this class. GetBySite is keyed by the Server query value, the
        /// other two by Id.
        /// </summary>
        public RDSHostSessionStatusController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Get status on RDS sessions
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="SiteId"></param>
        [HttpGet("sessions")]
        [ProducesResponseType(typeof(RDPSession[]), 200)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Incorrect credentials or site does not exists
        [RASOperation(typeof(GetRDSHostSessionStatusProcModel), typeof(GetRDSHostSessionStatusProc), nameof(Server))]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Server) { }

        /// <summary>
        /// Get status on RDS sessions
        /// </summary>
        /// <param name="id"></param>
        [HttpGet("{id}/sessions")]
        [ProducesResponseType(typeof(RDPSession[]), 200)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Incorrect credentials or site does not exists
        [RASOperation(typeof(GetRDSHostSessionStatusProcModel), typeof(GetRDSHostSessionStatusProc), nameof(GetRDSHostSessionStatusProcModel.Id))]
        public void Get(uint id) { }

        /// <summary>
        /// Get status on RDS sessions
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sessionId"></param>
        [HttpGet("{id}/sessions/{sessionId}")]
        [ProducesResponseType(200, Type = typeof(RDPSession))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Incorrect credentials or site does not exists
        [RASOperation(typeof(GetRDSHostSessionStatusProcModel), typeof(GetRDSHostSessionStatusProc), nameof(GetRDSHostSessionStatusProcModel.Id))]
        public void GetBySessionId(uint id, uint sessionId) { }
    }
}
