/*
 * Manages the devices that belong to a HALB virtual server: listing them, fetching one, adding
 * one, removing one and setting a device's priority. Every route hangs below
 * api/HALB/{HALBId}/Device, so the virtual server is always selected by the path. The actions have
 * empty bodies, and each is declared by its RASOperation attribute. That attribute names the
 * process (and for reads and removal also the model) and passes the literal "Id" as the selecting
 * parameter. Add and remove also accept optional noInstall and noUnInstall query flags.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.HALBProc;
using System.Diagnostics.CodeAnalysis;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The prefix is written out because [controller] would yield api/HALBDevices; this nests the
    /// device routes under the same api/HALB path as HALBController. Remove and priority update
    /// share the template {HALBId}/Device/{deviceId}, and only the DELETE and PUT verbs tell them
    /// apart.
    /// </summary>
    [Route("api/HALB")]
    [RASGroupController("0-Infrastructure/HALBs", "Devices")]
    [ApiController]
    [SuppressMessage("ApiDesign", "RS0016:Add public types and members to the declared API")]
    public class HALBDevicesController : RASBaseController
    {
        /// <summary>
        /// Passes the header service to RASBaseController; nothing else is stored here.
        /// </summary>
        public HALBDevicesController(IHeaderService headerService) : 
            base(headerService)
        {
        }

        // GET: HALB/{HALBId}/Device/
        [ProducesResponseType(typeof(List<HALBDevice>), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetHALBDeviceProcModel), typeof(GetHALBDeviceProc), "Id")]
        [HttpGet("{HALBId}/Device/")]
        public void GetHALBDevicesFromHALBById(uint HALBId)
        { }

        // GET: HALB/{HALBId}/Device/{deviceId}
        [ProducesResponseType(typeof(HALBDevice), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetHALBDeviceProcModel), typeof(GetHALBDeviceProc), "Id")]
        [HttpGet("{HALBId}/Device/{deviceId}")]
        public void GetHALBDeviceFromHALBById(uint HALBId, uint deviceId)
        { }

        // POST: HALB/{HALBId}/Device/
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(AddHALBDeviceProc), "Id")]
        [HttpPost("{HALBId}/Device")]
        public void AddHALBDeviceByVirtualServerId([InputModel]AddHALBDeviceProcModel inputModel,
                                                   uint HALBId,
                                                   [BindFromQuery]bool? noInstall)
        { }

        // DELETE: HALB/{HALBId}/Device/{deviceId}
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RemoveHALBDeviceProcModel), typeof(RemoveHALBDeviceProc), "Id")]
        [HttpDelete("{HALBId}/Device/{deviceId}")]
        public void RemoveHALBDevicesByVirtualServerId(uint HALBId,
                                                       uint deviceId,
                                                       [BindFromQuery] bool? noUnInstall)
        { }

        // PUT: HALB/{HALBId}/Device/{deviceId}
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetHALBDevicePriorityProc), "Id")]
        [HttpPut("{HALBId}/Device/{deviceId}")]
        public void SetHALBDevicePriorty([InputModel] SetHALBDevicePriorityProcModel inputModel,
                                         uint HALBId, uint deviceId)
        { }
    }
}
