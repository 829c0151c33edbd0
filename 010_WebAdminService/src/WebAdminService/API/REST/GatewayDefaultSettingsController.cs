/*
 * Exposes the site-level default settings for Secure Gateways: a GET reads them and a PUT replaces
 * them, both scoped by a SiteId query value. The action bodies are empty. Each action is described
 * only by its RASOperation attribute, which pairs proc types with the "__AllParameterSets" set
 * name.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.GatewayProc;
using System;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// [controller] resolves to the class name without the Controller suffix, which gives
    /// api/GatewayDefaultSettings. Neither action takes an id; SiteId alone picks which defaults
    /// are read or written.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("0-Infrastructure/Secure Gateways", "Default settings")]
    [ApiController]
    public class GatewayDefaultSettingsController : RASBaseController
    {
        /// <summary>
        /// Creates a new instance of GatewayDefaultSettingsController
        /// </summary>

        public GatewayDefaultSettingsController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Retrieves the default settings for Secure Gateways
        /// </summary>
        /// <param name="SiteId">The Site Id</param>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(GatewayDefaultSiteSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetGatewayDefaultSettingsProcModel), typeof(GetGatewayDefaultSettingsProc), "__AllParameterSets")]
        public void GetBySite([BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Modifies the default settings for Secure Gateways
        /// </summary>
        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetGatewayDefaultSettingsProc), "__AllParameterSets")]
        public void Set([InputModel] SetGatewayDefaultSettingsProcModel procModel, [BindFromQuery] uint SiteId)
        {
        }
    }
}
