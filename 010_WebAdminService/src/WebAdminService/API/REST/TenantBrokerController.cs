/*
 * Joins a site to a tenant broker, unjoins it, or reads the joined-broker status, with siteId
 * taken from the query string. The [controller] token makes the base route api/TenantBroker, for
 * example POST api/TenantBroker/Join?siteId=1.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.CmdsProc;
using RASAdminEngine.Processes.TenantBrokerProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("2-Site settings", "Tenant Broker")]
    public class TenantBrokerController : RASBaseController
    {
        public TenantBrokerController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Join and Unjoin drive the same InvokeTenantBrokerProc. The parameter set name from
        /// nameof ("Join" or "Unjoin") and the matching BindFromController value are what tell the
        /// two calls apart, so renaming either method changes those strings. Only Join documents
        /// 412.
        /// </summary>
        [HttpPost("Join")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(412)]
        [RASOperation(typeof(InvokeTenantBrokerProc), nameof(Join), ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, nameof(Join))]
        public void Join([InputModel] InvokeTenantBrokerProcModel procModel, [BindFromQuery] uint siteId)
        { }

        /// <summary>
        /// Unjoin takes no input model, so RASOperation names the model type itself, where Join
        /// names only the proc.
        /// </summary>
        [HttpPost("Unjoin")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeTenantBrokerProcModel), typeof(InvokeTenantBrokerProc), nameof(Unjoin), ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, nameof(Unjoin))]
        public void Unjoin([BindFromQuery] uint siteId)
        { }

        [HttpGet("Status")]
        [ProducesResponseType(200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetJoinedBrokerStatusProcModel), typeof(GetJoinedBrokerStatusProc), "__AllParameterSets")] 
        public void JoinedBrokerStatus([BindFromQuery] uint siteId)
        { }
    }
}
