using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class RDSVDITemplateController : TemplateController
    {
        public RDSVDITemplateController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Creates a Template, returns a HTTP 201 status code if successful.
        /// HTTP Header Location field contains Template Id.
        /// </summary>
        /// <response code="201">An empty object if successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="409">The Template already exists.</response>
        [HttpPost]
        [ProducesResponseType(typeof(RASAdminEngine.Core.OutputModels.Template.Template), StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status409Conflict)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.NewTemplateProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void Create([InputModel] RASAdminEngine.Processes.TemplateProc.NewTemplateProcModel procModel)
        {
        }

    }
}
