/*
 * Exposes site status under "api/Site", either by name from the query string or by numeric id from
 * the path. Both actions have empty bodies and run GetSiteStatusProc, and they differ in parameter
 * set and in the documented response shape.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using ProductCollection = System.Management.Automation.PSObject[];
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.SiteProc;
using SiteSysInfoCollection = RASAdminEngine.Core.OutputModels.SiteSysInfo[];
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Newtonsoft.Json.Linq;
using System.Web;

namespace WebAdminService.API.REST
{
    [Route("api/Site")]
    [ApiController]
    [RASGroupController("0-Infrastructure/Sites", "Status")]
    public class SiteStatusController : RASBaseController
    {
        public SiteStatusController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// The "Name" parameter set pairs with the Name query value. This action documents an array
        /// of SiteSysInfo.
        /// </summary>
        [RASOperation(typeof(GetSiteStatusProcModel), typeof(GetSiteStatusProc), "Name")]

        [HttpGet("status")]
        [ProducesResponseType(typeof(SiteSysInfoCollection), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetByName([BindFromQuery(nameof(Name))] string Name)
        { }

        /// <summary>
        /// The "Id" parameter set takes the site id from the route, and this action documents a
        /// single SiteSysInfo rather than an array.
        /// </summary>
        [RASOperation(typeof(GetSiteStatusProcModel), typeof(GetSiteStatusProc), "Id")]

        [HttpGet("{id}/status")]
        [ProducesResponseType(typeof(SiteSysInfo), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Get(uint id)
        { }
    }
}
