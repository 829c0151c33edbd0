/*
 * Exposes REST endpoints for RD Session Hosts under api/RDS/Host, one per HTTP verb plus a
 * per-site query. Every action except Create has an empty body and is described only by its
 * attributes, where RASOperation names the process model and process types and a key parameter
 * ("Server" or "Id"). Create has a real body.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;
using System;
using System.Threading.Tasks;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/RDS/Host")]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host", "0-Basic Operations")]
    [ApiController]
    public class RDSHostController : RASBaseController
    {
        public RDSHostController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// The query-string lookup takes both SiteId and Server, and uses "Server" as its key
        /// rather than the route id.
        /// </summary>
        [HttpGet]
        [ProducesResponseType(typeof(RDSHost[]), 200),
        ProducesResponseType(401),
        ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSHostProcModel), typeof(GetRDSHostProc), "Server")]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Server)
        {
        }

        [HttpGet("{id}")]
        [ProducesResponseType(typeof(RDSHost), 200),
        ProducesResponseType(401),
        ProducesResponseType(404)]
        [RASOperation(typeof(GetRDSHostProcModel), typeof(GetRDSHostProc), "Id")]
        public void Get(uint id)
        {
        }

        /// <summary>
        /// OverrideExecuteProcess = false marks this as the action whose body runs the process
        /// itself through ProcessRequest.
        /// </summary>
        [HttpPost]
        [ProducesResponseType(typeof(RDSHost), 201),
        ProducesResponseType(401),
        ProducesResponseType(409)]
        [RASOperation(typeof(NewRDSHostProc), "Server", OverrideExecuteProcess = false)]
        public async Task<IActionResult> Create([InputModel] NewRDSHostProcModel procModel, [BindFromQuery] Boolean? noInstall, [BindFromQuery] String username, [FromHeader] String password, [BindFromQuery] Boolean? noRestart, [BindFromQuery] Boolean? noFireWallRules, [BindFromQuery] Boolean? noDesktopExperience, [BindFromQuery] Boolean? noTerminalServices,[BindFromQuery] String addUsersToRDSUsers)
        {
            // A null or empty value leaves AddUsersToRDSUsers unchanged. Otherwise it is split on
            // commas without trimming, so "a,b" gives ["a","b"] and "a, b" gives ["a"," b"].
            if ((addUsersToRDSUsers != null) && (addUsersToRDSUsers.Length > 0))
                procModel.AddUsersToRDSUsers = addUsersToRDSUsers.Split(",");
            var res = await ProcessRequest<NewRDSHostProc>(procModel);
            // Always answers 201 with the process result once ProcessRequest returns, matching the
            // declared 201 response.
            return this.StatusCode(201, res);
        }

        [HttpPut("{id}")]
        [ProducesResponseType(204),
        ProducesResponseType(401),
        ProducesResponseType(404)]
        [RASOperation(typeof(SetRDSHostProc), "Id")]
        public void Set([InputModel] SetRDSHostProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// As in Create, the password comes from a request header while username comes from the
        /// query string.
        /// </summary>
        [HttpDelete("{id}")]
        [ProducesResponseType(204),
        ProducesResponseType(401),
        ProducesResponseType(404)]
        [RASOperation(typeof(RemoveRDSHostProcModel), typeof(RemoveRDSHostProc), "Id")]
        public void Remove([BindFromQuery] Boolean? noUninstall, [BindFromQuery] String username, [FromHeader] String password, uint id)
        {
        }

    }

}
