using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Represents characteristics of remote display sessions.
    /// </summary>
	[ApiController]
    [Route("api/RDS")]
    public class SessionStatusesController : RASBaseController
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="SessionStatusesController"/> class with the specified header service.
        /// </summary>
        /// <param name="headerService">The context for information related to the current HTTP request being processed</param>
        public SessionStatusesController(IHeaderService headerService)
           : base(headerService)
        {

        }

        /// <summary>
        /// Gets a collection of remote display sessions managed by the RDS node servers in a given site.
        /// </summary>
        /// <param name="SiteId">The identifier of the RAS site, of which the server is a member.</param>
        /// <param name="Server">The server be interrograted. This may be the name or IP Address of the server, which must be available in RAS</param>
        /// <returns>Returns a collection of remote display sessions managed by the RDS node servers.</returns>
        [HttpGet("sessions")]
        [ProducesResponseType(200, Type = typeof(RDPSession[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(GetRDSStatusProcModel), ParameterSetName = "Server")]
        public async Task<IActionResult> GetBySite([FromQuery] uint SiteId, [FromQuery] string Server)
        {
            // This cast holds because the RASOperation attribute names GetRDSStatusProcModel as
            // the model type. Change both together.
            var procModel = (GetRDSStatusProcModel)CurrentModel;
            // All model fields must be set before ProcessRequest runs the process.
            procModel.StatusLevel = StatusLevel.SessionStatus;
            procModel.SiteId = SiteId;
            procModel.Server = Server;

            // A site-wide query returns a list with one entry per server. SelectMany flattens all
            // their sessions into one sequence, so the caller cannot tell which server a session
            // came from.
            var res = (List<RDSSysInfoSession>)await ProcessRequest<GetRDSStatusProc>().ConfigureAwait(true);
            return Ok(res.SelectMany(info => info.Sessions));
        }

        /// <summary>
        /// Gets a collection of remote display sessions managed by a node server.
        /// </summary>
        /// <param name="id">The unique identifier of the RDSH</param>
        /// <returns>Returns a collection of remote display sessions managed by the RDS node server.</returns>
        [HttpGet("{id}/sessions")]
        [ProducesResponseType(200, Type = typeof(RDPSession))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(GetRDSStatusProcModel), ParameterSetName = "Id")]
        public async Task<IActionResult> Get(uint id)
        {
            var procModel = (GetRDSStatusProcModel)CurrentModel;
            procModel.StatusLevel = StatusLevel.SessionStatus;
            procModel.Id = id;

            var res = await ProcessRequest<GetRDSStatusProc>().ConfigureAwait(true);

            // A query by host ID returns a single RDSSysInfoSession rather than a list, hence the
            // direct cast.
            return Ok(((RDSSysInfoSession)res).Sessions);
        }

        /// <summary>
        /// Gets a collection of remote display session instance managed by a node server.
        /// </summary>
        /// <param name="id">The unique identifier of the RDSH</param>
        /// <param name="sessionId">Unique identifier for the Remote Display Session Host session</param>
        /// <returns>
        /// A collection of remote display session instance managed by a node server.
        /// </returns>
        [HttpGet("{id}/sessions/{sessionId}")]
        [ProducesResponseType(200, Type = typeof(RDPSession))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(GetRDSStatusProcModel), ParameterSetName = "Id")]
        public async Task<IActionResult> GetBySessionId(uint id, uint sessionId)
        {
            // The session ID is never passed to the model. Every session on the host is fetched
            // and filtered here, so cost grows with the host's session count.
            var procModel = (GetRDSStatusProcModel)CurrentModel;
            procModel.StatusLevel = StatusLevel.SessionStatus;
            procModel.Id = id;

            var res = await ProcessRequest<GetRDSStatusProc>().ConfigureAwait(true);

            // SingleOrDefault yields null when no session has this ID, and Ok(null) is sent as 204
            // No Content by default, not 404. It throws if two sessions share the ID.
            return Ok(((RDSSysInfoSession)res).Sessions
                .Where(session => session.SessionID == sessionId)
                .SingleOrDefault()
            );
        }
    }
}
