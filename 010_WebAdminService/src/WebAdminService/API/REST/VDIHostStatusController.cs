/*
 * Declares nine read-only endpoints that report VDI host status for a site, a provider or one
 * host, each at one of three detail levels. The action bodies are empty. HttpGet gives the route,
 * ProducesResponseType documents the result shape, and RASOperation names a model type together
 * with GetVDIHostStatusProc for every action. Within one scope, the Status, Session and
 * Session/Processes routes differ only in the StatusLevel they bind: BASIC, VALIDATION or PROCESS.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.VDIHostProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Unlike the host-pool controllers, this one sits under api/Provider and has no
    /// ApiExplorerSettings or class-level binding, so each action binds its own StatusLevel.
    /// </summary>
    [Route("api/Provider")]
    [RASGroupController("0-Infrastructure/VDI/Host", "Status")]
    [ApiController]
    public class VDIHostStatusController : RASBaseController
    {
        public VDIHostStatusController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// This is the site-scoped variant, with no providerId in the path. SiteId and User are
        /// read from the query string, and both are declared nullable.
        /// </summary>
        [HttpGet("VM/VDIHost/Status")]
        [ProducesResponseType(200, Type = typeof(VDIHostSysInfo[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVDIHostStatusProcModel), typeof(GetVDIHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.BASIC)]
        public void GetVDIHostsStatusBySite([BindFromQuery] uint? SiteId, [BindFromQuery]string? User) { }

        /// <summary>
        /// This is the provider-scoped variant. providerId comes from the path as a uint, so a
        /// value that does not parse fails model binding, and [ApiController] turns that into a 400
        /// response.
        /// </summary>
        [HttpGet("{providerId}/VM/VDIHost/Status")]
        [ProducesResponseType(200, Type = typeof(VDIHostSysInfo[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVDIHostStatusProcModel), typeof(GetVDIHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.BASIC)]
        public void GetVDIHostsStatusByProvider(uint providerId, [BindFromQuery] string? User) { }

        /// <summary>
        /// This single-host variant returns one VDIHostSysInfo rather than an array. It switches to
        /// GetVDIHostStatusHostIdProcModel with "HostId" and sets ForceParameterSetName. The id
        /// path segment carries BindFromQuery("HostId"), which matches that RASOperation argument.
        /// </summary>
        [HttpGet("{providerId}/VM/{id}/VDIHost/Status")]
        [ProducesResponseType(200, Type = typeof(VDIHostSysInfo))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVDIHostStatusHostIdProcModel), typeof(GetVDIHostStatusProc), "HostId", ForceParameterSetName = true)]

        [BindFromController<StatusLevel>(StatusLevel.BASIC)]
        public void GetVDIHostStatusByHost(uint providerId, [BindFromQuery("HostId")] string id, [BindFromQuery] string? User) { }

        /// <summary>
        /// This Session family uses the same scopes and operation as the Status routes, but binds
        /// StatusLevel.VALIDATION instead of BASIC.
        /// </summary>
        [HttpGet("VM/VDIHost/Session")]
        [ProducesResponseType(200, Type = typeof(VDIHostSysInfo[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVDIHostStatusProcModel), typeof(GetVDIHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.VALIDATION)]
        public void GetVDIHostsSessionStatusBySite([BindFromQuery] uint? SiteId, [BindFromQuery] string? User) { }

        /// <summary>
        /// In this provider-scoped Session route, only User is read from the query.
        /// </summary>
        [HttpGet("{providerId}/VM/VDIHost/Session")]
        [ProducesResponseType(200, Type = typeof(VDIHostSysInfo[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVDIHostStatusProcModel), typeof(GetVDIHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.VALIDATION)]
        public void GetVDIHostsSessionByProvider(uint providerId, [BindFromQuery] string? User) { }

        /// <summary>
        /// This single-host Session route mirrors GetVDIHostStatusByHost apart from the VALIDATION
        /// level.
        /// </summary>
        [HttpGet("{providerId}/VM/{id}/VDIHost/Session")]
        [ProducesResponseType(200, Type = typeof(VDIHostSysInfo))] 
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVDIHostStatusHostIdProcModel), typeof(GetVDIHostStatusProc), "HostId", ForceParameterSetName = true)]
        [BindFromController<StatusLevel>(StatusLevel.VALIDATION)]
        public void GetVDIHostSessionByHost(uint providerId, [BindFromQuery("HostId")] string id, [BindFromQuery] string? User) { }

        /// <summary>
        /// The Session/Processes family binds StatusLevel.PROCESS, and its routes and operation
        /// otherwise match the Status and Session families.
        /// </summary>
        [HttpGet("VM/VDIHost/Session/Processes")]
        [ProducesResponseType(200, Type = typeof(VDIHostSysInfo[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVDIHostStatusProcModel), typeof(GetVDIHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.PROCESS)]
        public void GetVDIHostsSessionProcessesStatusBySite([BindFromQuery] uint? SiteId, [BindFromQuery] string? User) { }

        /// <summary>
        /// In this provider-scoped Processes route, providerId comes from the path and User from
        /// the query.
        /// </summary>
        [HttpGet("{providerId}/VM/VDIHost/Session/Processes")]
        [ProducesResponseType(200, Type = typeof(VDIHostSysInfo[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVDIHostStatusProcModel), typeof(GetVDIHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.PROCESS)]
        public void GetVDIHostsSessionProcessesByProvider(uint providerId, [BindFromQuery] string? User) { }

        /// <summary>
        /// This single-host Processes route returns one VDIHostSysInfo and uses the HostId model
        /// like the other per-host routes.
        /// </summary>
        [HttpGet("{providerId}/VM/{id}/VDIHost/Session/Processes")]
        [ProducesResponseType(200, Type = typeof(VDIHostSysInfo))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetVDIHostStatusHostIdProcModel), typeof(GetVDIHostStatusProc), "HostId", ForceParameterSetName = true)]
        [BindFromController<StatusLevel>(StatusLevel.PROCESS)]
        public void GetVDIHostSessionProcessesByHost(uint providerId, [BindFromQuery("HostId")] string id, [BindFromQuery] string? User) { }
    }
}
