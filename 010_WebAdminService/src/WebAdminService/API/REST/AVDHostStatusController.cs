/*
 * Exposes AVD host status over HTTP at three scopes (a site, a provider or one host) and at three
 * levels of detail, for nine GET actions in all. Every action body is empty, and each action is
 * described only by its attributes. These attributes pair the same GetAVDHostStatusProc process
 * with a model type and with a StatusLevel supplied through BindFromController. That level,
 * together with the declared payload, is what separates the three groups: Basic returns
 * AVDHostSysInfo, BasicEx returns AVDHostSysSessionInfo and BasicExApps returns
 * AVDHostSysSessionApp.
 */
using System.Net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.AVDHostProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using System;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Every route below starts with api/Provider, so site-scope paths continue directly with VM,
    /// while provider-scope paths put the providerId segment before VM; the different segment
    /// counts keep the two apart.
    /// </summary>
    [Route("api/Provider")]
    [RASGroupController("0-Infrastructure/AVD/Host", "Status")]
    [ApiController]
    public class AVDHostStatusController : RASBaseController
    {
        /// <summary>
        /// Takes the header service only to pass it to RASBaseController; this class keeps no state
        /// of its own.
        /// </summary>
        public AVDHostStatusController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Site scope: SiteId is a nullable query value, so a request may leave it out, and User
        /// also comes from the query; the StatusLevel is fixed by the attribute rather than read
        /// from the request.
        /// </summary>
        [HttpGet("VM/AVDHost/Status")]
        [ProducesResponseType((int)HttpStatusCode.OK, Type = typeof(AVDHostSysInfo[]))]
        [ProducesResponseType((int)HttpStatusCode.BadRequest)]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [RASOperation(typeof(GetAVDHostStatusProcModel), typeof(GetAVDHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.Basic)]
        public void GetAVDHostsStatusBySite([BindFromQuery]uint? SiteId, [BindFromQuery]string User)
        {
        }

        /// <summary>
        /// List all of provider VM's Basic
        /// </summary>
        [HttpGet("{providerId}/VM/AVDHost/Status")]
        [ProducesResponseType((int)HttpStatusCode.OK, Type = typeof(AVDHostSysInfo[]))]
        [ProducesResponseType((int)HttpStatusCode.BadRequest)]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [RASOperation(typeof(GetAVDHostStatusProcModel), typeof(GetAVDHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.Basic)]
        public void GetAVDHostsStatusByProvider(uint providerId, [BindFromQuery]string User)
        {
        }

        /// <summary>
        /// Get VM by Provider Id and Machine Id
        /// </summary>
        [HttpGet("{providerId}/VM/{id}/AVDHost/Status")]
        [ProducesResponseType((int)HttpStatusCode.OK, Type = typeof(AVDHostSysInfo))]
        [ProducesResponseType((int)HttpStatusCode.BadRequest)]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [RASOperation(typeof(GetAVDHostStatusProcModel.GetAVDHostStatusHostIdProcModel), typeof(GetAVDHostStatusProc), "HostId", ForceParameterSetName = true)]
        [BindFromController<StatusLevel>(StatusLevel.Basic)]
        public void GetAVDHostStatusByHost(uint providerId, [BindFromQuery("HostId")]string id, [BindFromQuery]string User)
        {
        }


        /// <summary>
        /// Same scopes and process as the Status group, but BindFromController supplies BasicEx and
        /// the declared payload becomes session records instead of host info.
        /// </summary>
        [HttpGet("VM/AVDHost/Session")]
        [ProducesResponseType((int)HttpStatusCode.OK, Type = typeof(AVDHostSysSessionInfo[]))]
        [ProducesResponseType((int)HttpStatusCode.BadRequest)]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [RASOperation(typeof(GetAVDHostStatusProcModel), typeof(GetAVDHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.BasicEx)]
        public void GetAVDHostsSessionStatusBySite([BindFromQuery]uint? SiteId, [BindFromQuery]string User)
        {
        }

        /// <summary>
        /// Provider scope for sessions: providerId is taken from the route as a non-nullable uint,
        /// so that segment must parse as an unsigned integer.
        /// </summary>
        [HttpGet("{providerId}/VM/AVDHost/Session")]
        [ProducesResponseType((int)HttpStatusCode.OK, Type = typeof(AVDHostSysSessionInfo[]))]
        [ProducesResponseType((int)HttpStatusCode.BadRequest)]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [RASOperation(typeof(GetAVDHostStatusProcModel), typeof(GetAVDHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.BasicEx)]
        public void GetAVDHostsSessionByProvider(uint providerId, [BindFromQuery]string User)
        {
        }

        /// <summary>
        /// Host scope: the route's id is bound under the name HostId, matching the "HostId"
        /// parameter set, and uses the nested host-id model with ForceParameterSetName = true; the
        /// result is declared as a single object rather than an array.
        /// </summary>
        [HttpGet("{providerId}/VM/{id}/AVDHost/Session")]
        [ProducesResponseType((int)HttpStatusCode.OK, Type = typeof(AVDHostSysSessionInfo))]
        [ProducesResponseType((int)HttpStatusCode.BadRequest)]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [RASOperation(typeof(GetAVDHostStatusProcModel.GetAVDHostStatusHostIdProcModel), typeof(GetAVDHostStatusProc), "HostId", ForceParameterSetName = true)]
        [BindFromController<StatusLevel>(StatusLevel.BasicEx)]
        public void GetAVDHostSessionByHost(uint providerId, [BindFromQuery("HostId")]string id, [BindFromQuery]string User)
        {
        }


        /// <summary>
        /// Processes group: BasicExApps is injected and the payload is per-session application
        /// records, AVDHostSysSessionApp.
        /// </summary>
        [HttpGet("VM/AVDHost/Session/Processes")]
        [ProducesResponseType((int)HttpStatusCode.OK, Type = typeof(AVDHostSysSessionApp[]))]
        [ProducesResponseType((int)HttpStatusCode.BadRequest)]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [RASOperation(typeof(GetAVDHostStatusProcModel), typeof(GetAVDHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.BasicExApps)]
        public void GetAVDHostsSessionProcessesStatusBySite([BindFromQuery]uint? SiteId, [BindFromQuery]string User)
        {
        }

        /// <summary>
        /// Differs from the provider-scope session action only in the injected level and the
        /// declared element type.
        /// </summary>
        [HttpGet("{providerId}/VM/AVDHost/Session/Processes")]
        [ProducesResponseType((int)HttpStatusCode.OK, Type = typeof(AVDHostSysSessionApp[]))]
        [ProducesResponseType((int)HttpStatusCode.BadRequest)]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [RASOperation(typeof(GetAVDHostStatusProcModel), typeof(GetAVDHostStatusProc), "ProviderId")]
        [BindFromController<StatusLevel>(StatusLevel.BasicExApps)]
        public void GetAVDHostsSessionProcessesByProvider(uint providerId, [BindFromQuery]string User)
        {
        }

        /// <summary>
        /// Like the other host-scope actions, this narrows to one machine through the HostId
        /// binding and declares a single object rather than an array.
        /// </summary>
        [HttpGet("{providerId}/VM/{id}/AVDHost/Session/Processes")]
        [ProducesResponseType((int)HttpStatusCode.OK, Type = typeof(AVDHostSysSessionApp))]
        [ProducesResponseType((int)HttpStatusCode.BadRequest)]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [RASOperation(typeof(GetAVDHostStatusProcModel.GetAVDHostStatusHostIdProcModel), typeof(GetAVDHostStatusProc), "HostId", ForceParameterSetName = true)]
        [BindFromController<StatusLevel>(StatusLevel.BasicExApps)]
        public void GetAVDHostSessionProcessesByHost(uint providerId, [BindFromQuery("HostId")]string id, [BindFromQuery]string User)
        {
        }

    }
}
