using Microsoft.AspNetCore.Mvc;

using System.Collections.Generic;
using RASAdminEngine.Core.OutputModels.Template.TemplateStatus;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The "Status" and "{id}/Status" routes differ in segment count, so they never match the same
    /// path. For example, Status?SiteId=1&amp;Name=x goes to GetStatusByName and 5/Status goes to
    /// GetStatus.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class TemplateStatusController : RASBaseController
    {
        /// <summary>
        /// Both actions use GetTemplateStatusProc. GetStatusByName keys on "Name" and GetStatus
        /// keys on "Id".
        /// </summary>
        public TemplateStatusController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Gets all Templates status within a specified environment.
        /// </summary>
        /// <response code="200">An List of Templates if successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The site could not be found.</response>
        [HttpGet("Status")]
        [ProducesResponseType(typeof(TemplateStatus[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.GetTemplateStatusProcModel), typeof(RASAdminEngine.Processes.TemplateProc.GetTemplateStatusProc), "Name")]
        public void GetStatusByName([BindFromQuery] uint SiteId, [BindFromQuery] string Name)
        {
        }

        /// <summary>
        /// Gets a Template's by status by its ID.
        /// </summary>
        /// <response code="200">Operation was successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The Template could not be found.</response>
        [HttpGet("{id}/Status")]
        [ProducesResponseType(typeof(TemplateStatus), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.GetTemplateStatusProcModel), typeof(RASAdminEngine.Processes.TemplateProc.GetTemplateStatusProc), "Id")]
        public void GetStatus(uint id)
        {
        }
    }
}
