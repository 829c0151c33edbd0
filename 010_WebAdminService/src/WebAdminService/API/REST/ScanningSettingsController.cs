using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using WebAdminService.Helpers;
using WebAdminService.API.REST.Core.Attributes;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The route resolves to api/ScanningSettings. These settings are per site: both actions take
    /// SiteId from the query string and no route id, so GET returns a single object rather than an
    /// array.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings", "Scanning")]
    public class ScanningSettingsController : RASBaseController
    {
        /// <summary>
        /// The PUT names only the proc type. The settings arrive through the body model and the
        /// site through the query.
        /// </summary>
        public ScanningSettingsController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Get scanning settings
        /// </summary>
        /// <param name="SiteId"></param>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(ScanningSettings))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Site does not exist
        [RASOperation(typeof(GetScanningSettingsProcModel), typeof(GetScanningSettingsProc))]
        public void GetBySite([BindFromQuery] uint SiteId) { }

        /// <summary>
        /// Set scanning settings
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="SiteId"></param>
        [HttpPut]
        [ProducesResponseType(204)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Incorrect credentials or site does not exists
        [RASOperation(typeof(SetScanningSettingsProc))]
        public void Set([InputModel] SetScanningSettingsProcModel procModel, [BindFromQuery] uint SiteId) { }
    }
}
