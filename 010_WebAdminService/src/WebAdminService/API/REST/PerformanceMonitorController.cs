using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PerformanceProc;
using RASAdminEngine.Processes.PerformanceSettingsProc;
using System;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Routes resolve to "api/PerformanceMonitor". The settings GET and PUT share the bare path,
    /// while the URL lookup sits at "api/PerformanceMonitor/URL". None of these actions takes a
    /// site id, unlike the "2-Site settings" controllers.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("1-Farm settings", "Performance Monitor")]
    [ApiController]
    public class PerformanceMonitorController : RASBaseController
    {
        /// <summary>
        /// GetPerformanceMonitorUrl names the "RetrieveURL" set in both [RASOperation] and
        /// [BindFromController], with ForceParameterSetName and ReuseParameterSetName set, so a
        /// rename touches both attributes. isLightTheme is nullable, so leaving it out of the query
        /// gives null, not false.
        /// </summary>
        public PerformanceMonitorController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Get the performance monitor settings
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="401">Unauthorized</response>
        [RASOperation(typeof(GetPerformanceMonitorSettingsProcModel), typeof(GetPerformanceMonitorSettingsProc), "__AllParameterSets")]
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(PerformanceMonitorSettings))]
        [ProducesResponseType(401)]
        public void GetPerformanceMonitorSettings()
        {
        }

        /// <summary>
        /// Replace the performance monitor settings
        /// </summary>
        /// <param name="procModel">Process parameters</param>
        /// <response code="204">No content</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(SetPerformanceMonitorSettingsProc), "__AllParameterSets")]
        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void SetPerformanceMonitorSettings([InputModel] SetPerformanceMonitorSettingsProcModel procModel)
        {
        }

        /// <summary>
        /// Get the performance monitor URL
        /// </summary>
        /// <param name="isLightTheme">Optional. If true brings the performance monitor in day color scheme.</param>
        /// <response code="200">OK</response>
        /// <response code="401">Unauthorized</response>
        [RASOperation(typeof(InvokePerformanceMonitorProcModel), typeof(InvokePerformanceMonitorProc), "RetrieveURL", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "RetrieveURL")]
        [HttpGet("URL")]
        [ProducesResponseType(200, Type = typeof(string))]
        [ProducesResponseType(401)]
        public void GetPerformanceMonitorUrl(
            [BindFromQuery] bool? isLightTheme
            )
        {
        }
    }
}
