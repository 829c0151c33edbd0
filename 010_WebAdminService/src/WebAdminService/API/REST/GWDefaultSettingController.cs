using System.Net;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.GWProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Helpers;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Gateways controller.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class GWDefaultSettingsController : RASBaseController
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="headerService"> HeaderService injection.</param>
        public GWDefaultSettingsController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Get default settings of gateway by SiteID.
        /// </summary>
        /// <response code="200"> Ok: The request has succeeded. </response>
        /// <response code="401"> Unauthorized: The request does not have valid authentication. </response>
        /// <response code="404"> Not Found: Target resource was not found in the server. </response>
        [ProducesResponseType(typeof(GWDefaultSiteSettings), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(ParameterSetName = "AllParameterSets", ModelType = typeof(GetGWDefaultsProcModel))]
        [HttpGet]
        public async Task<IActionResult> GetBySite([FromQuery] uint SiteId)
        {
            // The cast must match the ModelType in the RASOperation attribute, or it throws
            // InvalidCastException.
            var procModel = (GetGWDefaultsProcModel)CurrentModel;

            // SiteId is a non-nullable uint, so an omitted query value binds as 0 rather than
            // failing model binding.
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<GetGWDefaultsProc>().ConfigureAwait(true);

            return Ok(res);
        }

        /// <summary>
        /// Updates the default gateway settings of a site.
        /// </summary>
        /// <response code="204"> No Content: The request has succeeded but returned no message body.</response>
        /// <response code="404"> Not Found: Target resource was not found in the server. </response>
        [RASOperation(ParameterSetName = "Id")]
        [ProducesResponseType(404)]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [HttpPut]
        public async Task<IActionResult> Set([InputModel] SetGWDefaultsProcModel procModel, [FromQuery]uint SiteId)
        {
            if (procModel == null) throw new RASOperationException($"Failed to bind to {procModel.TypeName()}", RASErrorCategory.InvalidUsage);

            // The query SiteId overwrites any SiteId in the body, so the URL picks the site whose
            // defaults change.
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<SetGWDefaultsProc>(procModel).ConfigureAwait(true);

            // Returns 204 with no body, whatever SetGWDefaultsProc produces.
            return StatusCode((int)HttpStatusCode.NoContent);
        }
    }
}
