using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.NotificationScriptProc;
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
    /// Routes resolve to "api/NotificationScripts", because [controller] takes the class name minus
    /// its "Controller" suffix, so renaming the class moves every URL below. The action bodies are
    /// empty, and each endpoint is described only by its attributes. Both GET actions name the same
    /// proc model and proc and differ only in parameter set: "Name" for the site query and "Id" for
    /// "{id}". Create also uses "Name" but gives no model type and takes its model as an
    /// [InputModel] parameter instead.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings/Notifications", "Scripts")]
    [ApiController]
    public class NotificationScriptsController : RASBaseController
    {
        /// <summary>
        /// Only the header service goes to the base. Ids in "{id}" are uint and the route has no
        /// constraint. A negative or non-numeric id therefore still matches the path but fails
        /// model binding, and [ApiController] then answers 400 instead of reaching the proc.
        /// </summary>
        public NotificationScriptsController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Get the notification scripts from the specified site
        /// </summary>
        /// <param name="SiteId">Id of the site to get its notification script/s</param>
        /// <param name="Name">Name of the notification script</param>
        /// <response code="200">OK</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(GetNotificationScriptProcModel), typeof(GetNotificationScriptProc), "Name")]
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(NotificationScript[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetScriptBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Name)
        {
        }

        /// <summary>
        /// Get the specified notification script
        /// </summary>
        /// <param name="id">Id of the notification script</param>
        /// <response code="200">OK</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(GetNotificationScriptProcModel), typeof(GetNotificationScriptProc), "Id")]
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(NotificationScript))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetScript(uint id)
        {
        }

        /// <summary>
        /// Create a new notification script
        /// </summary>
        /// <param name="procModel">Process parameters</param>
        /// <response code="201">Created</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="409">Conflict</response>
        [RASOperation(typeof(NewNotificationScriptProc), "Name")]
        [HttpPost]
        [ProducesResponseType(201, Type = typeof(NotificationScript))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public void CreateNotificationScript([InputModel] NewNotificationScriptProcModel procModel)
        {
        }

        /// <summary>
        /// Remove a notification script from the specified site
        /// </summary>
        /// <param name="id">Id of the notification script</param>
        /// <response code="204">No content</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(RemoveNotificationScriptProcModel), typeof(RemoveNotificationScriptProc), "Id")]
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void RemoveScriptNotification(uint id)
        {
        }

        /// <summary>
        /// Replace the specified notification script
        /// </summary>
        /// <param name="id">Id of the notification script</param>
        /// <param name="procModel">Process parameters</param>
        /// <response code="204">No content</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [RASOperation(typeof(SetNotificationScriptProc), "Id")]
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void SetNotificationScript([InputModel] SetNotificationScriptProcModel procModel, uint id)
        {
        }
    }
}
