/*
 * Declares template-version endpoints under {templateId}/Version (list by name, get, delete,
 * update) as empty action methods whose attributes carry everything shown: the route, the
 * documented status codes, and a RASOperation tying each action to a proc type, its model and a
 * parameter set name. The class is abstract, so ASP.NET Core does not discover it as a controller.
 * Its actions reach clients only through concrete subclasses, which, with
 * BaseTemplateVersionController, supply any route prefix.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Processes.TemplateVersionProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// IgnoreApi keeps these actions out of API Explorer output, such as generated OpenAPI
    /// documents.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class TemplateVersionController : BaseTemplateVersionController
    {
        public TemplateVersionController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Both GETs use the same model and proc and differ only by parameter set: nameof yields
        /// "Name" here and "Id" on the next action, which selects the lookup key.
        /// </summary>
        [HttpGet("{templateId}/Version")]
        [ProducesResponseType(200, Type = typeof(TemplateVersion[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetTemplateVersionProcModel), typeof(GetTemplateVersionProc), nameof(GetTemplateVersionProcModel.Name))]
        public void GetVersionsByName(uint templateId, [BindFromQuery] string name)
        { }

        [HttpGet("{templateId}/Version/{id}")]
        [ProducesResponseType(200, Type = typeof(TemplateVersion))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetTemplateVersionProcModel), typeof(GetTemplateVersionProc), nameof(GetTemplateVersionProcModel.Id))]
        public void GetVersions(uint templateId, uint id)
        { }


        [HttpDelete("{templateId}/Version/{id}")]
        [ProducesResponseType(204, Type = typeof(TemplateVersion))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveTemplateVersionProcModel), typeof(RemoveTemplateVersionProc), nameof(GetTemplateVersionProcModel.Id))]
        public void RemoveVersion(uint templateId, uint id)
        { }

        /// <summary>
        /// The model arrives through the [InputModel] parameter, so RASOperation names only the
        /// proc type.
        /// </summary>
        [HttpPut("{templateId}/Version/{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetTemplateVersionProc), nameof(SetTemplateVerProcModel.Id))]
        public void SetVersion([InputModel] SetTemplateVerProcModel procModel, uint templateId, uint id)
        { }
    }
}
