using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Processes.RDSProc;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// This controller shares the api/RDS/Host prefix and the "Commands" group with
    /// RDSHostCommandsController. In every route here, {rdsId} is the host, while {id} is a process
    /// id for kill and a session id for the other three.
    /// </summary>
    [ApiController]
    [Route("api/RDS/Host")]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host", "Commands")]
    public class RDSHostSessionAppStatusCommandsController : RASBaseController
    {
        /// <summary>
        /// The RASOperation keys use nameof(...RDSId), so renaming that model property keeps the
        /// keys in step, unlike the plain "Id" strings used elsewhere. SendMsgSession passes only
        /// the process type, because its model comes from the [InputModel] parameter. It also
        /// declares no 404, unlike the other three actions.
        /// </summary>
        public RDSHostSessionAppStatusCommandsController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Kill session process
        /// </summary>
        /// <param name="rdsId"></param>
        /// <param name="id"></param>
        [BindFromController<RDSProcessCmd>(RDSProcessCmd.Kill)]
        [HttpPost("{rdsId}/sessions/processes/{id}/kill")]
        [ProducesResponseType(204)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Incorrect credentials or site does not exists
        [RASOperation(typeof(InvokeRDSHostProcessProcModel), typeof(InvokeRDSHostProcessCmdProc), nameof(InvokeRDSHostProcessProcModel.RDSId))]
        public void KillProcess(uint rdsId, uint id) { }

        /// <summary>
        /// Logoff session
        /// </summary>
        /// <param name="rdsId"></param>
        /// <param name="id"></param>
        [BindFromController<RDSSessionCmd>(RDSSessionCmd.LogOff)]
        [HttpPost("{rdsId}/sessions/{id}/logoff")]
        [ProducesResponseType(204)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Incorrect credentials or site does not exists
        [RASOperation(typeof(InvokeRDSHostSessionCmdProcModel), typeof(InvokeRDSHostSessionCmdProc), nameof(InvokeRDSHostSessionCmdProcModel.RDSId))]
        public void LogOffSession(uint rdsId, uint id) { }

        /// <summary>
        /// Disconnect session
        /// </summary>
        /// <param name="rdsId"></param>
        /// <param name="id"></param>
        [BindFromController<RDSSessionCmd>(RDSSessionCmd.Disconnect)]
        [HttpPost("{rdsId}/sessions/{id}/disconnect")]
        [ProducesResponseType(204)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Incorrect credentials or site does not exists
        [RASOperation(typeof(InvokeRDSHostSessionCmdProcModel), typeof(InvokeRDSHostSessionCmdProc), nameof(InvokeRDSHostSessionCmdProcModel.RDSId))]
        public void DisconnectSession(uint rdsId, uint id) { }

        /// <summary>
        /// SendMessage session
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="rdsId"></param>
        /// <param name="id"></param>
        [BindFromController<RDSSessionCmd>(RDSSessionCmd.SendMsg)]
        [HttpPost("{rdsId}/sessions/{id}/sendmsg")]
        [ProducesResponseType(204)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [RASOperation(typeof(InvokeRDSHostSessionCmdProc), nameof(InvokeRDSHostSessionCmdProcModel.RDSId))]
        public void SendMsgSession([InputModel] InvokeRDSHostSessionCmdProcModel procModel, uint rdsId, uint id) { }
    }
}
