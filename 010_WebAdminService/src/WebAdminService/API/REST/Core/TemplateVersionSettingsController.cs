/*
 * Declares two endpoints under api/TemplateVersionSettings with empty bodies; RASOperation binds
 * their arguments onto process models, runs the processes and writes the responses. Get creates a
 * GetTemplateVersionSettingsProcModel, binds siteId and answers 200. UpdateTags binds siteId and
 * the route id onto its procModel argument and answers 204.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Processes.TemplateVersionProc;

namespace WebAdminService.API.REST.Core
{
    /// <summary>
    /// Get has no model argument, so its query keys are checked against siteId. UpdateTags has a
    /// procModel argument, whose name turns that check off.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings", "Template Version")]
    [ApiController]
    public class TemplateVersionSettingsController : RASBaseController
    {
        public TemplateVersionSettingsController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Get the Site Settings.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(TemplateVersionSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetTemplateVersionSettingsProcModel), typeof(GetTemplateVersionSettingsProc), "__AllParameterSets")]
        public void Get([BindFromQuery(ProcParameterName.SiteId)] uint siteId) { }

        /// <summary>
        /// Updates the Tags of the Site Settings.
        /// </summary>
        [HttpPut("Tags/{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetTemplateVersionSettingsTagProc), "__AllParameterSets")]
        [RASGroupOperation("Tags")]
        public void UpdateTags([InputModel] SetTemplateVersionSettingsTagProcModel procModel, [BindFromQuery(ProcParameterName.SiteId)] uint siteId, uint id) { }
    }
}
