/*
 * Exposes read-only status lookups for every version of a template or for one version of it. Like
 * the version controller, the class is abstract and hidden from API Explorer, so only subclasses
 * publish these routes.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Processes.TemplateVersionProc;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class TemplateVersionStatusController : BaseTemplateVersionController
    {
        public TemplateVersionStatusController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Both actions share the same model, the same proc and "__AllParameterSets". They differ
        /// only by route and by documenting an array or a single TemplateVersionStatus.
        /// </summary>
        [HttpGet("{templateId}/Version/Status")]
        [ProducesResponseType(typeof(TemplateVersionStatus[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetTemplateVersionStatusProcModel), typeof(GetTemplateVersionStatusProc), "__AllParameterSets")]
        public void GetVersionStatusByTemplateID(uint templateId)
        { }

        [HttpGet("{templateId}/Version/{id}/Status")]
        [ProducesResponseType(typeof(TemplateVersionStatus), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetTemplateVersionStatusProcModel), typeof(GetTemplateVersionStatusProc), "__AllParameterSets")]
        public void GetVersionStatus(uint templateId, uint id)
        { }
    }
}
