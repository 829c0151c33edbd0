/*
 * Reads and writes a site's helpdesk email settings through two empty-bodied actions at one path,
 * told apart only by GET versus PUT. Each RASOperation attribute names a process from the
 * SettingsProc namespace with AllParameterSets, and the site is chosen by the siteId query value.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;
using SettingsProc = RASAdminEngine.Processes.SettingsProc;
using System.Diagnostics.CodeAnalysis;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// [controller] resolves to HelpdeskEmailSettings, so renaming the class moves the URL.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("6-Help and Support", "Helpdesk Email")]
    [ApiController]
    [SuppressMessage("ApiDesign", "RS0016:Add public types and members to the declared API")]
    public class HelpdeskEmailSettingsController : RASBaseController
    {        
        /// <summary>
        /// Unlike the HALB controllers, this one also receives an IFileManager through dependency
        /// injection. It hands that manager to the base constructor together with the header
        /// service.
        /// </summary>
        public HelpdeskEmailSettingsController(IHeaderService headerService, IFileManager fileManager) : 
            base(headerService, fileManager)
        {
        }

        // GET: HelpdeskEmailSettings
        [ProducesResponseType(typeof(RASHelpdeskEmailSettings), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SettingsProc.GetHelpdeskEmailSettingsProcModel), typeof(SettingsProc.GetHelpdeskEmailSettingsProc), RASDefaultParameterName.AllParameterSets)]
        [HttpGet]
        public void Get([BindFromQuery] uint siteId)
        { }

        // PUT: HelpdeskEmailSettings

        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SettingsProc.SetHelpdeskEmailSettingsProc), RASDefaultParameterName.AllParameterSets)]
        [HttpPut]
        public void Set([InputModel] SettingsProc.SetHelpdeskEmailSettingsProcModel procModel,
                        [BindFromQuery] uint siteId)
        { }
    }
}
