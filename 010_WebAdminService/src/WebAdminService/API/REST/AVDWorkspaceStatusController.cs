/*
 * Serves AVD workspace status under api/AVD/Workspace, either for a site filtered by name or for
 * one workspace by id. Both actions are mapped through their attributes onto
 * GetAVDWorkspaceStatusProc and its model, and neither action body has any code.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes;
using System.Net;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/AVD/Workspace")]
    [RASGroupController("0-Infrastructure/AVD/Workspace", "Status")]
    [ApiController]
    public class AVDWorkspaceStatusController : RASBaseController
    {
        public AVDWorkspaceStatusController(IHeaderService headerService) : base(headerService)
        {
        }


        /// <summary>
        /// SiteId here is a plain uint, unlike the nullable SiteId in the host status controller,
        /// and this action selects the "Name" parameter set while returning an array of workspace
        /// statuses.
        /// </summary>
        [HttpGet("status")]
        [ProducesResponseType(typeof(AVDWorkspaceStatus[]), (int)HttpStatusCode.OK)]
        [ProducesResponseType((int)HttpStatusCode.BadRequest)]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [RASOperation(typeof(GetAVDWorkspaceStatusProcModel), typeof(GetAVDWorkspaceStatusProc), "Name")]
        public void GetBySite([BindFromQuery]uint SiteId, [BindFromQuery]string Name)
        { }
        

        /// <summary>
        /// A single workspace: id comes from the route and selects the "Id" parameter set, and the
        /// response is one AVDWorkspaceStatus rather than an array.
        /// </summary>
        [HttpGet("{id}/status")]
        [ProducesResponseType(typeof(AVDWorkspaceStatus), (int)HttpStatusCode.OK)]
        [ProducesResponseType((int)HttpStatusCode.BadRequest)]
        [ProducesResponseType((int)HttpStatusCode.Unauthorized)]
        [RASOperation(typeof(GetAVDWorkspaceStatusProcModel), typeof(GetAVDWorkspaceStatusProc), "Id")]
        public void Get(uint id)
        { }
    }
}
