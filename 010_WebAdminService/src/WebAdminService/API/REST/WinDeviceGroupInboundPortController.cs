/*
 * Adds inbound-port actions for Windows device groups at api/WinDeviceGroup/{id}/InboundPort. This
 * is the same base path WinDeviceGroupController resolves to, so ports are addressed under a
 * group's id. Reading, adding and removing ports all use the Id parameter set, each with its own
 * proc model and process.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
using RASAdminEngine.Processes.WinDeviceGroupProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    [Route("api/WinDeviceGroup")]
    [ApiController]
    [RASGroupController("2-Site settings/Windows Device Groups", "Inbound Ports")]
    public class WinDeviceGroupInboundPortController : RASBaseController
    {
        public WinDeviceGroupInboundPortController(IHeaderService headerService) : base(headerService)
        {
        }

        [HttpGet("{id}/InboundPort")]
        [ProducesResponseType(typeof(WinDeviceGroupInboundPort[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetWinDeviceGroupInboundPortProcModel), typeof(GetWinDeviceGroupInboundPortProc), "Id")]
        public void GetPortsById(uint id)
        {
        }

        /// <summary>
        /// Adding ports declares a 201 response with no response type. The ports come from the body
        /// model and the group comes from the route id.
        /// </summary>
        [HttpPost("{id}/InboundPort")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(AddWinDeviceGroupInboundPortProc), "Id")]
        public void AddPortsById([InputModel] AddWinDeviceGroupInboundPortProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Removal also reads the ports from a request body even though this is a DELETE, so a
        /// client must send a body with this call.
        /// </summary>
        [HttpDelete("{id}/InboundPort")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveWinDeviceGroupInboundPortProc), "Id")]
        public void RemovePortsById([InputModel] RemoveWinDeviceGroupInboundPortProcModel procModel, uint id)
        {
        }
    }
}
