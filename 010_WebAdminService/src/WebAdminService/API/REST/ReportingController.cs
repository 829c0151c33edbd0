/*
 * Reads and writes farm-wide reporting settings. GET returns a ReportingSettings object, and PUT
 * takes a SetReportingSettingsProcModel from the request body and answers 204. Neither action
 * takes a site or an id, and both bodies are empty, so each endpoint is defined only by its
 * attributes. GET's RASOperation names both a model type and a process type, while PUT's names
 * only the process type because its model is the procModel parameter.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.ReportingSettingsProc;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// ASP.NET Core replaces [controller] with the class name minus its Controller suffix, giving
    /// api/Reporting. Both actions use that path and differ only by HTTP verb.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    [RASGroupController("1-Farm settings", "Reporting")]
    public class ReportingController : RASBaseController
    {
        /// <summary>
        /// Passes IHeaderService to RASBaseController and holds no other state.
        /// </summary>
        public ReportingController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Get RAS Reporting settings
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(ReportingSettings))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [RASOperation(typeof(GetReportingSettingsProcModel), typeof(GetReportingSettingsProc))]
        public void GetReportingSettings() { }

        /// <summary>
        /// Set RAS Reporting settings
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPut]
        [ProducesResponseType(204)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Incorrect credentials or site does not exists
        [RASOperation(typeof(SetReportingSettingsProc))]
        public void SetRASReportingSettings([InputModel] SetReportingSettingsProcModel procModel) { }
    }
}
