/*
 * Declares provider VM endpoints. Three GET routes list VMs by site or by provider, or fetch one
 * VM, and five POST routes issue power actions on a single VM. The bodies are empty, so each
 * action is defined by its route, its documented responses, and the model and process types named
 * in RASOperation.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.VMProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/Provider")]
    [RASGroupController("0-Infrastructure/Providers", "VMs")]
    [ApiController]
    public class VMController : RASBaseController
    {
        public VMController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// SiteId here is a non-nullable uint, unlike the nullable SiteId on the host-status
        /// routes, and the RASOperation argument is "Server" where the provider routes use "Id".
        /// </summary>
        [HttpGet("VM")]
        [ProducesResponseType(200, Type = typeof(VM[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVMProcModel), typeof(GetVMProc), "Server")]
        public void GetVMsBySite([BindFromQuery] uint SiteId) { }

        /// <summary>
        /// providerId is bound from the path, and a segment that is not a valid uint fails binding,
        /// so [ApiController] answers 400.
        /// </summary>
        [HttpGet("{providerId}/VM")]
        [ProducesResponseType(200, Type = typeof(VM[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVMProcModel), typeof(GetVMProc), "Id")]
        public void GetVMsByProvider(uint providerId) { }

        /// <summary>
        /// Returns a single VM. id is a string path segment with no route constraint, so any
        /// non-empty text matches.
        /// </summary>
        [HttpGet("{providerId}/VM/{id}")]
        [ProducesResponseType(200, Type = typeof(VM))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVMProcModel), typeof(GetVMProc), "Id")]
        public void GetVM(uint providerId, string id) { }

        /// <summary>
        /// The power actions all take VMPowerActionProcModel and differ only in process type. They
        /// document 204, which means no response body on success.
        /// </summary>
        [HttpPost("{providerId}/VM/{id}/Start")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(VMPowerActionProcModel), typeof(StartVMProc), "Id")]
        public void StartVM(uint providerId, string id) { }

        [HttpPost("{providerId}/VM/{id}/Stop")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(VMPowerActionProcModel), typeof(StopVMProc), "Id")]
        public void StopVM(uint providerId, string id) { }

        [HttpPost("{providerId}/VM/{id}/Suspend")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(VMPowerActionProcModel), typeof(SuspendVMProc), "Id")]
        public void SuspendVM(uint providerId, string id) { }

        [HttpPost("{providerId}/VM/{id}/Reset")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(VMPowerActionProcModel), typeof(ResetVMProc), "Id")]
        public void ResetVM(uint providerId, string id) { }

        /// <summary>
        /// Restart and Reset are separate operations with distinct process types, RestartVMProc and
        /// ResetVMProc.
        /// </summary>
        [HttpPost("{providerId}/VM/{id}/Restart")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(VMPowerActionProcModel), typeof(RestartVMProc), "Id")]
        public void RestartVM(uint providerId, string id) { }
    }
}
