/*
 * Reads and updates tenant broker settings at api/TenantBrokerSettings, and generates a hash
 * through POST api/TenantBrokerSettings/GenerateHash.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Tenant;
using RASAdminEngine.Processes.TenantSettingsProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("2-Site settings", "Tenant Broker Settings")]
    public class TenantBrokerSettingsController : RASBaseController
    {
        public TenantBrokerSettingsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Get takes no site parameter, while Set and GenerateHash each take one.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(TenantBrokerSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetTenantBrokerSettingsProcModel), typeof(GetTenantBrokerSettingsProc), "__AllParameterSets")]
        public void Get()
        { }

        /// <summary>
        /// siteId carries no binding attribute and is not in the route template, so for this simple
        /// type [ApiController] infers query-string binding. The settings themselves come through
        /// the [InputModel] parameter.
        /// </summary>
        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetTenantBrokerSettingsProc), "__AllParameterSets")]
        public void Set([InputModel] SetTenantBrokerSettingsProcModel procModel, uint siteId)
        { }

        /// <summary>
        /// GenerateHash runs through the settings invoke proc, with the TenantBrokerSettingsCommand
        /// value on BindFromController selecting the command. The 200 response is documented as a
        /// string.
        /// </summary>
        [HttpPost("GenerateHash")]
        [ProducesResponseType(200, Type = typeof(string))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeTenantBrokerSettingsProcModel), typeof(InvokeTenantBrokerSettingsProc), "__AllParameterSets")]
        [BindFromController<TenantBrokerSettingsCommand>(TenantBrokerSettingsCommand.GenerateHash)]
        public void GenerateHash([BindFromQuery] uint SiteId)
        { }
    }
}
