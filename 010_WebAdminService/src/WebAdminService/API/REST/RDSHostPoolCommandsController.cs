using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.RDSProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// 3-Infrastructure->4-RD Session Host->3-Host Pool->Commands->RDSHostPoolCommandsController
    /// </summary>
    [Route("api/RDS/HostPool")]
    [RASGroupController("0-Infrastructure/RD Session Hosts/3-Host Pool", "Commands")]
    [ApiController]
    public class RDSHostPoolCommandsController
        : RASBaseController
    {
        /// <summary>
        /// These actions mirror the host commands but bind RDSHostPoolCmd and run
        /// InvokeRDSHostPoolCmdProc, so "Id" names a host pool, not a host. uint here and UInt32 in
        /// the host controller are the same type. Unlike the host controller, CancelDisabledState
        /// here binds its own enum member rather than sharing one with CancelPendingReboot.
        /// </summary>
        public RDSHostPoolCommandsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// RDS: Cancels all pending reboot for all the sessions of the RDS Host Pool
        /// </summary>
        /// <param name="id">MUST inform a RDS Host Pool ID</param>
        /// <response code="204">The request was successfully completed but no content is returned</response>
        [HttpPost("{id}/CancelPendingReboot")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostPoolCmdProcModel), typeof(InvokeRDSHostPoolCmdProc), "Id")]
        [BindFromController<RDSHostPoolCmd>(RDSHostPoolCmd.CancelPendingReboot)]
        public void RDSHostPoolCancelPendingReboot(uint id)
        {
        }

        /// <summary>
        /// RDS: Cancels all pending shutdown for all the sessions of the RDS Host Pool
        /// </summary>
        /// <param name="id">MUST inform a RDS Host Pool ID</param>
        /// <response code="204">The request was successfully completed but no content is returned</response>
        [HttpPost("{id}/CancelPendingShutdown")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostPoolCmdProcModel), typeof(InvokeRDSHostPoolCmdProc), "Id")]
        [BindFromController<RDSHostPoolCmd>(RDSHostPoolCmd.CancelPendingShutdown)]
        public void RDSHostPoolCancelPendingShutdown(uint id)
        {
        }

        /// <summary>
        /// RDS: Cancels all the disabling state (disabling) for all the sessions of the RDS Host Pool
        /// </summary>
        /// <param name="id">MUST inform a RDS Host Pool ID</param>
        /// <response code="204">The request was successfully completed but no content is returned</response>
        [HttpPost("{id}/CancelDisabledState")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostPoolCmdProcModel), typeof(InvokeRDSHostPoolCmdProc), "Id")]
        [BindFromController<RDSHostPoolCmd>(RDSHostPoolCmd.CancelDisabledState)]
        public void RDSHostPoolCancelDisabledState(uint id)
        {
        }
    }
}
