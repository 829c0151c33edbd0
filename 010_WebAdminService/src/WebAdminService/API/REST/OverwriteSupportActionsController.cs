using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.OverwriteSupportActionsProc;
using System;
using System.Linq;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Routes resolve to "api/OverwriteSupportActions". Get and Set share that one path and differ
    /// only by HTTP verb, and both take siteId from the query string. Get binds it with
    /// [BindFromQuery] while Set uses the framework's [FromQuery], so changing one binding does not
    /// change the other.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("7-Overwrite Support Actions", "Overwrite Support Actions")]
    [ApiController]
    public class OverwriteSupportActionsController : RASBaseController
    {
        /// <summary>
        /// Only the header service goes to the base, and neither action takes a file.
        /// </summary>
        public OverwriteSupportActionsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Get the current support actions overwritten on a site
        /// </summary>
        /// <param name="siteId">Id of the site from which to get the overwritten support actions</param>
        /// <response code="200">OK</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(GetOverwriteSupportActionsProcModel), typeof(GetOverwriteSupportActionsProc), "__AllParameterSets")]
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(OverwriteSupportActions))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Get([BindFromQuery] uint siteId)
        {
        }

        /// <summary>
        /// Replace the current support actions overwritten on the selected site
        /// </summary>
        /// <param name="procModel">Process parameters</param>
        /// <param name="siteId">Id of the site on which the support actions are overwritten</param>
        /// <response code="204">No content</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(SetOverwriteSupportActionsProc), "__AllParameterSets")]
        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Set([InputModel] SetOverwriteSupportActionsProcModel procModel, [FromQuery] uint siteId)
        {
        }
    }
}
