using Microsoft.AspNetCore.Mvc;
using RASAdminEngine;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Helpers;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Represents all sessions based apps
    /// </summary>
    [ApiController]
    [Route("api/RDS")]
    public class SessionAppStatusesController : RASBaseController
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="SessionAppStatusesController"/> class with the specified header service.
        /// </summary>
        /// <param name="headerService">The context for information related to the current HTTP request being processed</param>
        public SessionAppStatusesController(IHeaderService headerService)
           : base(headerService)
        {
        }

        /// <summary>
        /// Gets a collections of applications started for sessions on a RDS server.
        /// </summary>
        /// <param name="SiteId">The identifier of the RAS site, of which the server is a member.</param>
        /// <param name="Server">The server be interrograted. This may be the name or IP Address of the server, which must be available in RAS</param>
        /// <returns>A collections of applications started for sessions on a RDS server.</returns>
        [HttpGet("sessions/processes")]
        [ProducesResponseType(200, Type = typeof(ServerAppInfo[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(GetRDSStatusProcModel), ParameterSetName = "Server")]
        public async Task<IActionResult> GetBySite([FromQuery] uint SiteId, [FromQuery] string Server)
        {
            // The cast holds only while CurrentModel is a GetRDSStatusProcModel, the ModelType
            // named in the RASOperation attribute above. Any other type throws
            // InvalidCastException.
            var procModel = (GetRDSStatusProcModel)CurrentModel;
            procModel.SiteId = SiteId;
            procModel.Server = Server;
            // The results below are read through Sessions and Applications, so every read action
            // in this controller asks for the application status level.
            procModel.StatusLevel = StatusLevel.ApplicationLevelStatus;

            // When looked up by site and server, the process result is cast to a list with one
            // entry per server info. The Id-based actions below cast the same process's result to
            // a single RDSSSysInfoSessionApp instead. A result of the other shape throws
            // InvalidCastException.
            var res = (List<RDSSSysInfoSessionApp>)await ProcessRequest<GetRDSStatusProc>().ConfigureAwait(true);

            // Flattens servers, then sessions, into one sequence of applications. For example, two
            // entries with three sessions of four applications each give 24 items. An empty list
            // yields 200 with an empty array, not 404.
            return Ok(res.SelectMany(info => info.Sessions).SelectMany(appSession => appSession.Applications));
        }

        /// <summary>
        /// Gets a collections of applications started for sessions on a node attached to RDSH.
        /// </summary>
        /// <param name="id">The unique identifier of the RDSH</param>
        /// <returns>
        /// A collections of applications started for sessions on a node attached to RDSH.
        /// </returns>
        [HttpGet("{id}/sessions/processes")]
        [ProducesResponseType(200, Type = typeof(ServerAppInfo[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(GetRDSStatusProcModel), ParameterSetName = "Id")]
        public async Task<IActionResult> Get(uint id)
        {
            var procModel = (GetRDSStatusProcModel)CurrentModel;
            procModel.Id = id;
            procModel.StatusLevel = StatusLevel.ApplicationLevelStatus;
            // With the Id parameter set, the result is one RDSSSysInfoSessionApp rather than a
            // list.
            var res = await ProcessRequest<GetRDSStatusProc>().ConfigureAwait(true);

            // A host with no sessions or applications gives 200 with an empty array.
            return Ok(((RDSSSysInfoSessionApp)res).Sessions.SelectMany(appSession => appSession.Applications));
        }

        /// <summary>
        /// Gets a collections of applications started for a specific session on a a node attached to RDSH.
        /// </summary>
        /// <param name="id">The unique identifier of the RDSH</param>
        /// <returns>
        /// A collections of applications started for a specific session on a a node attached to RDSH.
        /// </returns>
        /// <param name="sessionId">The identifier for the Remote Display Session ID.</param>
        [RASOperation(ModelType = typeof(GetRDSStatusProcModel), ParameterSetName = "Id")]
        [HttpGet("{id}/sessions/{sessionId}/processes")]
        [ProducesResponseType(200, Type = typeof(ServerAppInfo[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetBySessionId(uint id, uint sessionId)
        {
            // Only the host Id goes to the process. sessionId is applied in memory afterwards, so
            // all sessions of the host are fetched.
            var procModel = (GetRDSStatusProcModel)CurrentModel;
            procModel.Id = id;
            procModel.StatusLevel = StatusLevel.ApplicationLevelStatus;
            var res = await ProcessRequest<GetRDSStatusProc>().ConfigureAwait(true);

            // SingleOrDefault throws InvalidOperationException if two sessions share sessionId. An
            // unknown session, or one whose Applications is null, gives an empty list and so 200
            // rather than 404.
            var applications = ((RDSSSysInfoSessionApp)res).Sessions
                .Where(appSession => appSession.SessionID == sessionId)?
                .SingleOrDefault()?.Applications ?? new List<ServerAppInfo>();

            return Ok(applications);
        }

        /// <summary>
        /// Gets an application running in a RDS node session.
        /// </summary>
        /// <param name="id">The unique identifier of the RDSH</param>
        /// <param name="sessionId">The unique identifier of the session</param>
        /// <param name="pid">The process id</param>
        [RASOperation(ModelType = typeof(GetRDSStatusProcModel), ParameterSetName = "Id")]
        [HttpGet("{id}/sessions/{sessionId}/processes/{pid}")]
        [ProducesResponseType(200, Type = typeof(ServerAppInfo))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetBySessionIdAndPid(uint id, uint sessionId, uint pid)
        {
            var procModel = (GetRDSStatusProcModel)CurrentModel;
            procModel.Id = id;
            procModel.StatusLevel = StatusLevel.ApplicationLevelStatus;
            var res = await ProcessRequest<GetRDSStatusProc>().ConfigureAwait(true);

            // The session is found as in GetBySessionId, then the first application with the given
            // PID is taken. A missing session, a null Applications or no matching PID all leave
            // the result null.
            var applications = ((RDSSSysInfoSessionApp)res).Sessions
                .Where(appSession => appSession.SessionID == sessionId)
                .SingleOrDefault()?.Applications?
                .FirstOrDefault(app => app.PID == pid);

            // One 404 covers both an unknown session and an unknown PID.
            if (applications == null)
                return NotFound();

            return Ok(applications);
        }

        /// <summary>
        /// Kills application running in a RDS node session.
        /// </summary>
        /// <param name="rdsId">The unique identifier of the RDSH</param>
        /// <param name="id">The process id</param>
        [HttpPost("{rdsId}/sessions/processes/{id}/kill")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(InvokeRDSProcessProcModel), ParameterSetName = "RDSId")]
        public async Task<IActionResult> KillProcess(uint rdsId, uint id)
        {
            // Unlike the read actions, this model is passed to ProcessRequest explicitly.
            var procModel = (InvokeRDSProcessProcModel)CurrentModel;
            procModel.RDSId = rdsId;
            procModel.Id = id;
            procModel.Command = RDSProcessCmd.Kill;
            // Command is set here in code, not taken from the request, so its name is appended to
            // the bound parameters and the list is written back to the model.
            var boundParams = procModel.GetBoundParameters();
            boundParams.Add(nameof(procModel.Command));
            procModel.SetBoundParameters(boundParams);

            // The result is not inspected; once ProcessRequest returns, the response is always
            // 204.
            var res = await ProcessRequest<InvokeRDSProcessProc>(procModel).ConfigureAwait(true);

            return StatusCode(204);
        }

        /// <summary>
        /// Logs off a session from an RDS node server.
        /// </summary>
        /// <param name="rdsId">The unique identifier of the RDSH</param>
        /// <param name="id">The session id</param>
        [HttpPost("{rdsId}/sessions/{id}/logoff")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(InvokeRDSSessionProcModel), ParameterSetName = "RDSId")]
        public async Task<IActionResult> LogOffSession(uint rdsId, uint id)
        {
            // Same pattern as KillProcess: route values fill RDSId and Id, and Command is fixed to
            // LogOff and marked as bound.
            var procModel = (InvokeRDSSessionProcModel)CurrentModel;
            procModel.RDSId = rdsId;
            procModel.Id = id;
            procModel.Command = RDSSessionCmd.LogOff;
            var boundParams = procModel.GetBoundParameters();
            boundParams.Add(nameof(procModel.Command));
            procModel.SetBoundParameters(boundParams);

            var res = await ProcessRequest<InvokeRDSSessionProc>(procModel).ConfigureAwait(true);

            return StatusCode(204);
        }

        /// <summary>
        /// Disconnects a session from an RDS node server.
        /// </summary>
        /// <param name="rdsId">The unique identifier of the RDSH</param>
        /// <param name="id">The session id</param>
        [HttpPost("{rdsId}/sessions/{id}/disconnect")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ModelType = typeof(InvokeRDSSessionProcModel), ParameterSetName = "RDSId")]
        public async Task<IActionResult> DisconnectSession(uint rdsId, uint id)
        {
            // As in LogOffSession, with Command fixed to Disconnect.
            var procModel = (InvokeRDSSessionProcModel)CurrentModel;
            procModel.RDSId = rdsId;
            procModel.Id = id;
            procModel.Command = RDSSessionCmd.Disconnect;
            var boundParams = procModel.GetBoundParameters();
            boundParams.Add(nameof(procModel.Command));
            procModel.SetBoundParameters(boundParams);

            var res = await ProcessRequest<InvokeRDSSessionProc>(procModel).ConfigureAwait(true);

            return StatusCode(204);
        }

        /// <summary>
        /// Sends a message to a user logged in to a specific Remote Display Session Host session.
        /// </summary>
        /// <param name="procModel">The <see cref="InvokeRDSSessionProcModel" /> process model </param>
        /// <param name="rdsId">The unique identifier of the RDSH</param>
        /// <param name="id">The session id</param>
        [HttpPost("{rdsId}/sessions/{id}/sendmsg")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(ModelType = typeof(InvokeRDSSessionProcModel), ParameterSetName = "RDSId")]
        public async Task<IActionResult> SendMsgSession([InputModel]InvokeRDSSessionProcModel procModel, uint rdsId, uint id)
        {
            // The body is bound into procModel through InputModel. When binding yields nothing,
            // the request fails with an InvalidPropertyValue error instead of a null reference
            // further down.
            if (procModel == null)
                throw new RASOperationException("Failed to bind to " + TypeHelper.TypeName(procModel), RASErrorCategory.InvalidPropertyValue);

            // Route values overwrite any RDSId or Id sent in the body, so the path always decides
            // the target session.
            procModel.RDSId = rdsId;
            procModel.Id = id;
            // The rest of the body is kept; only the command is forced to SendMessage and marked
            // as bound.
            procModel.Command = RDSSessionCmd.SendMessage;
            var boundParams = procModel.GetBoundParameters();
            boundParams.Add(nameof(procModel.Command));
            procModel.SetBoundParameters(boundParams);

            var res = await ProcessRequest<InvokeRDSSessionProc>(procModel).ConfigureAwait(true);

            return StatusCode(204);
        }
    }
}
