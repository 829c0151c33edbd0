/*
 * Serves read-only process listings for provider VM hosts and one action that kills a process, all
 * under api/Provider. Every lookup runs GetProviderProcessStatusProc with a
 * GetProviderProcessStatusProcModel. The lookups differ only in their route and in which values
 * they bind, ranging from a site and server name down to one process on one VM.
 * BindFromControllerAttribute fixes a value the caller does not send: StatusLevel.Min for the
 * lookups and VDIProcessCmd.Kill for the kill action. Method bodies are empty; the attributes
 * carry the whole behaviour.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.ProviderProc;


using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/Provider")]
    [ApiController]
    [RASGroupControllerAttribute("0-Infrastructure/Providers", "Processes")]
    public class ProviderProcessController : RASBaseController
    {
        public ProviderProcessController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// GetBySite takes no provider id in the route; SiteId and Server come from the query
        /// string, and Server is the name given to RASOperation.
        /// </summary>
        [HttpGet("VM/Host/Process")]
        [BindFromControllerAttribute<RASAdminEngine.Core.StatusLevel>(RASAdminEngine.Core.StatusLevel.Min)]
        [ProducesResponseType(typeof(VDIServerAppInfo[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetProviderProcessStatusProcModel),typeof(GetProviderProcessStatusProc), "Server")]
        public void GetBySite([BindFromQuery]uint SiteId, [BindFromQuery]string Server) //returns VDIServerAppInfo[]
        {
        }

        /// <summary>
        /// providerId is bound under the name Id, which is the same name handed to RASOperation;
        /// the two VM-specific routes below reuse this binding and add vmId.
        /// </summary>
        [HttpGet("{providerId}/VM/Host/Process")]
        [ProducesResponseType(typeof(VDIServerAppInfo[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetProviderProcessStatusProcModel),typeof(GetProviderProcessStatusProc), "Id")]
        [BindFromControllerAttribute<RASAdminEngine.Core.StatusLevel>(RASAdminEngine.Core.StatusLevel.Min)]
        public void Get([BindFromQuery("Id")]uint providerId) //returns VDIServerAppInfo[]
        {
        }

        [HttpGet("{providerId}/VM/{vmId}/Host/Process")]
        [ProducesResponseType(typeof(VDIServerAppInfo[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetProviderProcessStatusProcModel),typeof(GetProviderProcessStatusProc), "Id")]
        [BindFromControllerAttribute<RASAdminEngine.Core.StatusLevel>(RASAdminEngine.Core.StatusLevel.Min)]
        public void GetByVMId([BindFromQuery("Id")]uint providerId, string vmId) //returns VDIServerAppInfo[]
        {
        }

        /// <summary>
        /// Narrows the lookup to a single process: pId is bound under the name ProcessId, and the
        /// documented 200 response is one VDIServerAppInfo rather than an array.
        /// </summary>
        [HttpGet("{providerId}/VM/{vmId}/Host/Process/{pId}")]
        [ProducesResponseType(typeof(VDIServerAppInfo), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [BindFromControllerAttribute<RASAdminEngine.Core.StatusLevel>(RASAdminEngine.Core.StatusLevel.Min)]
        [RASOperation(typeof(GetProviderProcessStatusProcModel),typeof(GetProviderProcessStatusProc), "Id")]
        public void GetByVMIdAndPid([BindFromQuery("Id")]uint providerId, string vmId, [BindFromQuery("ProcessId")]uint pId) //returns VDIServerAppInfo
        {
        }

        /// <summary>
        /// Kill uses a separate process type, InvokeVDIProcessCmdProc, with the command fixed to
        /// Kill; vmId is bound under the name VDIHostId, and the name given to RASOperation is
        /// ProviderId.
        /// </summary>
        [HttpPost("{providerId}/VM/{vmId}/Host/Process/{id}/Kill")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [BindFromControllerAttribute<VDIProcessCmd>(VDIProcessCmd.Kill)]
        [RASOperation(typeof(InvokeVDIProcessCmdProcModel),typeof(InvokeVDIProcessCmdProc), "ProviderId")]
        public void KillProcess(uint providerId, [BindFromQuery("VDIHostId")]string vmId, uint id)
        {
        }
    }
}
