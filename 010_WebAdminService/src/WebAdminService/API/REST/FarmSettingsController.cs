/*
 * Reads and updates farm-wide settings at api/FarmSettings, with GET and PUT on the same path and
 * siteId taken from the query string. GET names the settings model and GetFarmSettingsProc in
 * RASOperation. PUT names only SetFarmSettingsProc, takes SetFarmSettingsProcModel from the
 * request body and declares 204 with no content on success.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Both actions pass the __AllParameterSets member name to RASOperation rather than an Id or
    /// Name member.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("1-Farm settings", "Farm")]
    public class FarmSettingsController : RASBaseController
    {

        public FarmSettingsController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Get Farm Settings
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(RASFarmSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetFarmSettingsProcModel), typeof(GetFarmSettingsProc), nameof(GetFarmSettingsProcModel.__AllParameterSets))]
        public void Get([BindFromQuery] uint siteId) { }

        /// <summary>
        /// Update Farm Settings
        /// </summary>
        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetFarmSettingsProc), nameof(SetFarmSettingsProcModel.__AllParameterSets))]
        public void Update([InputModel] SetFarmSettingsProcModel procModel, [BindFromQuery] uint siteId) { }
    }
}
