/*
 * Declares the AVD host endpoints under api/Provider: listing hosts, fetching one host, creating
 * and removing standalone or templated hosts, cancelling a host's schedule and repairing a host.
 * Each body is empty, and each endpoint is defined by its route, its response types and a
 * RASOperation attribute that names a proc model or process, usually with a parameter set name.
 * Values the caller does not send are fixed per endpoint with BindFromController.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc;
using RASAdminEngine.Processes.AVDProc.AVDHostProc;
using RASAdminEngine.Processes.InvokeActionsProc;
using System.Management.Automation;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST.AVD
{
    [Route("api/Provider")]
    [RASGroupController("0-Infrastructure/AVD/Host", "0-Basic Operations")]
    [ApiController]
    public class AVDHostController : RASBaseController
    {
        public AVDHostController(IHeaderService headerService) : base(headerService)
        {
        }


        /// <summary>
        /// Uses the same ProviderId parameter set as GetAVDHostsByProvider even though it binds
        /// only SiteId from the query.
        /// </summary>
        [HttpGet("VM/AVDHost")]
        [ProducesResponseType(typeof(AVDHost[]), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDHostProcModel), typeof(GetAVDHostProc), "ProviderId")]
        public void GetAVDHostsBySite([BindFromQuery] uint SiteId)
        {

        }

        [HttpGet("{providerId}/VM/AVDHost")]
        [ProducesResponseType(typeof(AVDHost[]), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDHostProcModel), typeof(GetAVDHostProc), "ProviderId")]
        public void GetAVDHostsByProvider(uint providerId)
        {

        }

        /// <summary>
        /// id fills the {id} route segment, and its BindFromQuery attribute names it VMId, next to
        /// the ProviderWithVMId parameter set. The response is a single AVDHost, not an array.
        /// </summary>
        [HttpGet("{providerId}/VM/{id}/AVDHost")]
        [ProducesResponseType(typeof(AVDHost), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDHostProcModel), typeof(GetAVDHostProc), "ProviderWithVMId")]
        public void GetAVDHost(uint providerId, [BindFromQuery("VMId")] string id)
        {
        }

        /// <summary>
        /// Standalone and templated creation both use NewAVDHostProc and differ only in their input
        /// model and forced parameter set name. siteId comes from the query, not from the body.
        /// </summary>
        [HttpPost("VM/AVDHost/Standalone")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(NewAVDHostProc), "Standalone", ForceParameterSetName = true)]
        public void CreateStandaloneHost([InputModel] NewStandaloneAVDHostProcModel procModel, [BindFromQuery]uint siteId)
        {
        }

        [HttpPost("VM/AVDHost/Templated")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(NewAVDHostProc), "Templated", ForceParameterSetName = true)]
        public void CreateTemplatedHost([InputModel] NewTemplatedAVDHostProcModel procModel, [BindFromQuery] uint siteId)
        {
        }

        /// <summary>
        /// This DELETE takes the host details from a body model, while the templated removal below
        /// identifies the host by route values alone.
        /// </summary>
        [HttpDelete("VM/AVDHost/Standalone")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(RemoveAVDHostProc), "Standalone")]
        public void RemoveStandaloneHost([InputModel] RemoveStandaloneAVDHostProcModel procModel, [BindFromQuery] uint siteId)
        {
        }

        [HttpDelete("{providerId}/VM/{id}/AVDHost/Templated")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(RemoveTemplatedAVDHostProcModel), typeof(RemoveAVDHostProc), "Templated")]
        public void RemoveTemplatedHost(uint providerId, [BindFromQuery("VMId")] string id, [BindFromQuery] uint siteId)
        {
        }

        /// <summary>
        /// BindFromController fixes the command to AVDCommand.CancelSchedule, so the caller
        /// supplies only the provider and the VM id. This endpoint lists 404 rather than 400 among
        /// its responses.
        /// </summary>
        [HttpPost("{providerId}/VM/{id}/AVDHost/CancelSchedule")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeAVDHostProcModel), typeof(InvokeAVDHostProc), "ProviderWithVMId")]
        [BindFromController<AVDCommand>(AVDCommand.CancelSchedule)]
        public void CancelScheduleAVDHost(uint providerId, [BindFromQuery("VMId")] string id)
        {
        }

        /// <summary>
        /// The object type is fixed to RepairObjType.AVDHost. The host is named by azureId and
        /// hostPoolId, together with siteId, and all three come from the query.
        /// </summary>
        [HttpPost("VM/AVDHost/Repair")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeRepairProcModel), typeof(InvokeRepairProc))]
        [BindFromController<RepairObjType>(RepairObjType.AVDHost)]
        public void RepairAVDHost([BindFromQuery]string azureId, [BindFromQuery] uint hostPoolId, [BindFromQuery] uint siteId)
        {
        }
    }
}
