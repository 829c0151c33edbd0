/*
 * Declares the REST surface for sites under api/site: lookup by name or by id, creation, update,
 * removal and promotion. Every action has an empty body. The code supplies only each action's
 * route, its documented status codes and a RASOperation attribute. That attribute names a process
 * type, sometimes a process model type, and a key parameter name. The controller keeps no state of
 * its own and passes its header service to RASBaseController.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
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
using RASSiteCollection = RASAdminEngine.Core.OutputModels.Site[];
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Newtonsoft.Json.Linq;
using System.Web;
using Microsoft.AspNetCore.Http;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("0-Infrastructure/Sites", "0-Basic Operations")]
    public class SiteController : RASBaseController
    {
        public SiteController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// GetByName reads Name from the query string and documents an array of sites as its 200
        /// result, while Get by id documents a single Site. The last RASOperation argument names
        /// the parameter used as the key.
        /// </summary>
        [RASOperation(typeof(GetSiteProcModel), typeof(GetSiteProc), "Name")]

        [HttpGet()]
        [ProducesResponseType(typeof(RASSiteCollection), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetByName([BindFromQuery(nameof(Name))] string Name)
        { }

        [RASOperation(typeof(GetSiteProcModel), typeof(GetSiteProc), "Id")]

        [HttpGet("{id}")]
        [ProducesResponseType(typeof(Site), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Get(uint id)
        { }

        /// <summary>
        /// Create takes its model from the body. It reads the username and the install, restart and
        /// firewall switches from the query, and the password from a request header. The nullable
        /// bools keep an omitted switch distinct from false.
        /// </summary>
        [RASOperation(typeof(NewSiteProc), "Server")]

        [HttpPost()]
        [ProducesResponseType(typeof(Site), 201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public void Create(
            [InputModel] NewSiteProcModel procModel,
            [BindFromQuery(nameof(NewSiteProcModel.NoInstall))] bool? noInstall,
            [BindFromQuery(nameof(NewSiteProcModel.Username))] string username,
            [FromHeader] string password,
            [BindFromQuery(nameof(NewSiteProcModel.NoRestart))] bool? noRestart,
            [BindFromQuery(nameof(NewSiteProcModel.NoFireWallRules))] bool? noFireWallRules
            )
        { }

        [RASOperation(typeof(SetSiteProc), "Id")]

        [HttpPut("{id}")]

        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Set([InputModel] SetSiteProcModel procModel, uint id)
        { }

        [RASOperation(typeof(RemoveSiteProcModel), typeof(RemoveSiteProc), "Id")]

        [HttpDelete("{id}")]

        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Remove(uint id)
        { }

        /// <summary>
        /// Because this is an ApiController and force is not in the route, force binds from the
        /// query and is false when omitted.
        /// </summary>
        [RASOperation(typeof(InvokeSitePromoteProc), "Id")]

        [HttpPost("{id}/promote")]

        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        public void PromoteToLicensing([InputModel] InvokeSitePromoteProcModel procModel, uint id,bool force = false)
        { }
    }
}
