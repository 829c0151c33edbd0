using Microsoft.AspNetCore.Mvc;

using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;


namespace WebAdminService.API.REST
{
    /// <summary>
    /// The route resolves to api/SystemSettings. Get and Set share it and are told apart only by
    /// HTTP verb, e.g. GET api/SystemSettings?siteId=1.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings", "System")]
    [ApiController]
    public class SystemSettingsController : RASBaseController
    {
        /// <summary>
        /// Both actions have empty bodies. The RASOperation attributes declare the process each one
        /// runs.
        /// </summary>
        public SystemSettingsController(IHeaderService headerService) : base(headerService) { }
        /// <summary>
        /// Gets the system settings for the overall environment.
        /// </summary>
        /// <response code="200">Operation was successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The system could not be found.</response>
        [HttpGet]
        [ProducesResponseType(typeof(RASAdminEngine.Core.OutputModels.RASSystemSettings), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.SettingsProc.GetSystemSettingsProcModel), typeof(RASAdminEngine.Processes.SettingsProc.GetSystemSettingsProc), "__AllParameterSets")]
        public void Get([BindFromQuery] uint siteId)
        {
        }

        /// <summary>
        /// Updates the system setting network share, return 204 and the HTTP response contains a HTTP Location header to the network share resource.
        /// </summary>
        /// <response code="204">Operation was successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The site settings could not be found.</response>
        [HttpPut]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.SettingsProc.SetSystemSettingsProc), "__AllParameterSets")]
        public void Set([InputModel] RASAdminEngine.Processes.SettingsProc.SetSystemSettingsProcModel procModel, [BindFromQuery] uint siteId)
        {
        }
    }
}
