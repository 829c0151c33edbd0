using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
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
    /// Controller representing the client settings.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings", "Clients")]
    [ApiController]
    public class ClientSettingsController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientSettingsController"/> class.
        /// </summary>
        /// <param name="headerService">A header service to extract settings.</param>
        public ClientSettingsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Get Client Setting for specific site.
        /// </summary>
        /// <param name="siteId">Site Id.</param>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(RASClientSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetClientSettingsProcModel), typeof(GetClientSettingsProc), "Id")]
        public void Get([BindFromQuery] uint siteId)
        {
        }

        /// <summary>
        /// Update Client Setting for specific site
        /// </summary>
        /// <param name="procModel">Client Setting settings.</param>
        /// <param name="siteId">Site Id.</param>
        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetClientSettingsProc), "__AllParameterSets")]
        public void Set([InputModel] SetClientSettingsProcModel procModel,[BindFromQuery] uint siteId)
        {
        }
    }
}
