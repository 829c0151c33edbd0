/*
 * Reports session status for provider VM hosts and sends log-off, disconnect and message commands
 * to a VDI host, all under api/Provider. The three status reads share
 * GetProviderSessionStatusProc, with StatusLevel.Session fixed by BindFromControllerAttribute.
 * They differ in scope: by site and server, by provider, or by provider and VM. The three commands
 * share InvokeVDISessionCmdProc, and each fixes its own VDISessionCmd value the same way. Bodies
 * are empty, and behaviour comes only from the attributes.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels.ProviderSystemInfo;
using RASAdminEngine.Processes.ProviderProc;

using System;

using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/Provider")]
    [ApiController]
    [RASGroupControllerAttribute("0-Infrastructure/Providers", "Sessions")]
    public class ProviderSessionController : RASBaseController
    {
        public ProviderSessionController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Site-wide read: siteId and server come from the query string, and server is the name
        /// given to RASOperation.
        /// </summary>
        [HttpGet("VM/Host/Status")]
        [BindFromControllerAttribute<RASAdminEngine.Core.StatusLevel>(RASAdminEngine.Core.StatusLevel.Session)]
        [ProducesResponseType(typeof(ProviderHost[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetProviderSessionStatusProcModel), typeof(GetProviderSessionStatusProc), "Server")]
        public void GetBySite([BindFromQuery]uint siteId, [BindFromQuery]string server)
        {
        }

        [HttpGet("{providerId}/VM/Host/Status")]
        [ProducesResponseType(typeof(ProviderHost[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetProviderSessionStatusProcModel),typeof(GetProviderSessionStatusProc), "Id")]
        [BindFromControllerAttribute<RASAdminEngine.Core.StatusLevel>(RASAdminEngine.Core.StatusLevel.Session)]
        public void Get([BindFromQuery("Id")]uint providerId)
        {
        }

        /// <summary>
        /// The per-VM read binds providerId as Id and vmId as VMId, and documents a single
        /// ProviderHost for 200 where the two wider reads document arrays.
        /// </summary>
        [HttpGet("{providerId}/VM/{vmId}/Host/Status")]
        [ProducesResponseType(200, Type = typeof(ProviderHost))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetProviderSessionStatusProcModel), typeof(GetProviderSessionStatusProc), "Id")]
        [BindFromControllerAttribute<RASAdminEngine.Core.StatusLevel>(RASAdminEngine.Core.StatusLevel.Session)]
        public void GetByVMId([BindFromQuery("Id")]uint providerId, [BindFromQuery("VMId")]string vmId)
        {
        }

        /// <summary>
        /// LogOff and Disconnect take no InputModel parameter; the fixed command value plus the
        /// route's providerId and vmId are all they pass, with vmId bound under a VDIHost name.
        /// </summary>
        [HttpPost("{providerId}/VM/{vmId}/VDIHost/LogOff")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [BindFromControllerAttribute<VDISessionCmd>(VDISessionCmd.LogOff)]
        [RASOperation(typeof(InvokeVDISessionCmdProcModel), typeof(InvokeVDISessionCmdProc), "ProviderId")]
        public void LogOffSession([BindFromQuery]uint providerId, [BindFromQuery("VDIHostId")]string vmId)
        {
        }

        [HttpPost("{providerId}/VM/{vmId}/VDIHost/Disconnect")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [BindFromControllerAttribute<VDISessionCmd>(VDISessionCmd.Disconnect)]
        [RASOperation(typeof(InvokeVDISessionCmdProcModel), typeof(InvokeVDISessionCmdProc), "ProviderId")]
        public void DisconnectSession([BindFromQuery("ProviderId")]uint providerId, [BindFromQuery("VDIHostID")]string vmId)
        {
        }

        /// <summary>
        /// SendMsg is the only command with an InputModel parameter, so RASOperation names just the
        /// process type; its attributes document no 404 response.
        /// </summary>
        [HttpPost("{providerId}/VM/{vmId}/VDIHost/SendMsg")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [BindFromControllerAttribute<VDISessionCmd>(VDISessionCmd.SendMsg)]
        [RASOperation(typeof(InvokeVDISessionCmdProc), "ProviderId")]
        public void SendMsgSession([InputModel]InvokeVDISessionCmdProcModel procModel, uint providerId, [BindFromQuery("VDIHostID")]string vmId)
        {
        }



    }
}
