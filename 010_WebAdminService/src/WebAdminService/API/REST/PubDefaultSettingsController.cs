/*
 * Exposes the publishing default settings of a site over REST at api/PubDefaultSettings through
 * one GET and one PUT endpoint. Both have empty bodies, and each is described entirely by
 * attributes that name its process model and process type.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PublishingProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Places the controller under the 3-Publishing group with the Default settings label.
    /// </summary>
    [RASGroupController("3-Publishing", "Default settings")]
    [ApiController]
    [Route("api/[controller]")]

    public class PubDefaultSettingsController : RASBaseController
    {
        public PubDefaultSettingsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Reads the settings for the site given by the siteId query value, paired with
        /// GetPubDefaultSettingsProc.
        /// </summary>
        [HttpGet("")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubDefaultSettings))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetPubDefaultSettingsProcModel), typeof(GetPubDefaultSettingsProc))]
        public void Get([BindFromQuery("")] uint siteId)
        {
        }

        /// <summary>
        /// RASOperation names only the process type here because the body arrives as
        /// SetPubDefaultSettingsProcModel; success returns 204 with no payload.
        /// </summary>
        [HttpPut("")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetPubDefaultSettingsProc))]
        public void Set([InputModel] SetPubDefaultSettingsProcModel procModel, [BindFromQuery("")] uint siteId)
        {
        }
    }
}
