/*
 * Sends logon, drain and power commands to one RD Session Host. Every action is a POST to
 * api/RDS/Host/{id}/ followed by a command path, and every action has an empty body. Each action
 * names the same InvokeRDSHostCmdProcModel and InvokeRDSHostCmdProc, with Id, in RASOperation. The
 * actions differ only in their route and in the RDSCmd value attached through BindFromController,
 * and a route name need not match that value. For example, InstallRDSRole attaches
 * RDSCmd.InstallTSRole.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Processes.RDSProc;
using System;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    [Route("api/RDS/Host")]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host", "Commands")]
    [ApiController]
    public class RDSHostCommandsController : RASBaseController
    {
        /// <summary>
        /// Forwards the header service to RASBaseController; this controller holds no state of its
        /// own.
        /// </summary>
        public RDSHostCommandsController(IHeaderService headerService) : base(headerService)
        {
        }


        /// <summary>
        /// For example, POST api/RDS/Host/12/EnableLogons carries id 12 in the route and
        /// RDSCmd.EnableLogons from the attribute; the route parameter id lines up with the Id name
        /// given to RASOperation.
        /// </summary>
        [HttpPost("{id}/EnableLogons")]
        [ProducesResponseType(204),
        ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostCmdProcModel), typeof(InvokeRDSHostCmdProc), "Id")]
        [BindFromController<RDSCmd>(RDSCmd.EnableLogons)]
        public void RDSEnableLogons(UInt32 id)
        {
        }

        /// <summary>
        /// Attaches RDSCmd.DrainUntilReboot, a value separate from the one used by the plain Drain
        /// action below.
        /// </summary>
        [HttpPost("{id}/DrainUntilReboot")]
        [ProducesResponseType(204),
        ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostCmdProcModel), typeof(InvokeRDSHostCmdProc), "Id")]
        [BindFromController<RDSCmd>(RDSCmd.DrainUntilReboot)]
        public void RDSDrainUntilReboot(UInt32 id)
        {
        }

        /// <summary>
        /// Has the same shape as DrainUntilReboot but attaches RDSCmd.Drain.
        /// </summary>
        [HttpPost("{id}/Drain")]
        [ProducesResponseType(204),
        ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostCmdProcModel), typeof(InvokeRDSHostCmdProc), "Id")]
        [BindFromController<RDSCmd>(RDSCmd.Drain)]
        public void RDSDrain(UInt32 id)
        {
        }

        /// <summary>
        /// Attaches RDSCmd.DisableLogonsAndReconnections; unlike its neighbours, the method name
        /// has no RDS prefix.
        /// </summary>
        [HttpPost("{id}/DisableLogonsAndReconnections")]
        [ProducesResponseType(204),
        ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostCmdProcModel), typeof(InvokeRDSHostCmdProc), "Id")]
        [BindFromController<RDSCmd>(RDSCmd.DisableLogonsAndReconnections)]
        public void DisableLogonsAndReconnections(UInt32 id)
        {
        }

        // Install
        [HttpPost("{id}/InstallRDSRole")]
        [ProducesResponseType(204),
        ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostCmdProcModel), typeof(InvokeRDSHostCmdProc), "Id")]
        [BindFromController<RDSCmd>(RDSCmd.InstallTSRole)]
        public void RDSInstallTSRole(UInt32 id)
        {
        }


        // Reboot
        [HttpPost("{id}/Reboot")]
        [ProducesResponseType(204),
        ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostCmdProcModel), typeof(InvokeRDSHostCmdProc), "Id")]
        [BindFromController<RDSCmd>(RDSCmd.Reboot)]
        public void RDSReboot(UInt32 id)
        {
        }

        // SetPendingReboot
        [HttpPost("{id}/CancelPendingReboot")]
        [ProducesResponseType(204),
        ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostCmdProcModel), typeof(InvokeRDSHostCmdProc), "Id")]
        [BindFromController<RDSCmd>(RDSCmd.CancelSchedule)]
        public void RDSCancelPendingReboot(UInt32 id)
        {
        }

        /// <summary>
        /// Attaches RDSCmd.CancelSchedule, the same value the CancelPendingReboot route above
        /// attaches, so these two routes reach the process with the same command and differ only in
        /// path.
        /// </summary>
        [HttpPost("{id}/CancelDisabledState")]
        [ProducesResponseType(204),
        ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostCmdProcModel), typeof(InvokeRDSHostCmdProc), "Id")]
        [BindFromController<RDSCmd>(RDSCmd.CancelSchedule)]
        public void RDSCancelDisabledState(UInt32 id)
        {
        }

        // Shutdown
        [HttpPost("{id}/Shutdown")]
        [ProducesResponseType(204),
        ProducesResponseType(401)]
        [RASOperation(typeof(InvokeRDSHostCmdProcModel), typeof(InvokeRDSHostCmdProc), "Id")]
        [BindFromController<RDSCmd>(RDSCmd.Shutdown)]
        public void RDSShutdown(UInt32 id)
        {
        }
    }
}
