/*
 * Declares, through attributes alone, a GET and a PUT for a site's AVD default settings, each tied
 * to a proc model and a process type. The class is abstract, has no route and is hidden from API
 * exploration, so ASP.NET Core serves these actions only through a concrete subclass.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.AVDProc.AVDHostPoolProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST.AVD
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class AVDDefaultSettingsController : RASBaseController
    {
        public AVDDefaultSettingsController(IHeaderService headerService) : base(headerService)
        {
        }

        [HttpGet]
        [ProducesResponseType(typeof(AVDDefaultSettings), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(GetAVDDefaultSettingsProcModel), typeof(GetAVDDefaultSettingsProc))]
        public void GetBySite([BindFromQuery] uint SiteId)
        {
        }

        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(SetAVDDefaultSettingsProc), ForceParameterSetName = true,ReuseParameterSetName = true)]
        public void Set([InputModel] SetAVDDefaultSettingsProcModel procModel, uint SiteId)
        {
        }
    }
}
