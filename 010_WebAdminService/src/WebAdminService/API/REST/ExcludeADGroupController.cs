/*
 * Manages a site's excluded AD groups at api/ExcludeADGroup: POST adds, GET reads and DELETE
 * removes. All three share one path and are told apart only by HTTP verb. SiteId always comes from
 * the query string, and add and remove also take a body model. Every RASOperation here passes the
 * all-parameter-sets member.
 */
using System.Net.WebSockets;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.ExcludeADGroupProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// DELETE has no {id} segment, so the entries to remove come from the
    /// RemoveExcludeADGroupProcModel body rather than the path. For example, a client sends DELETE
    /// api/ExcludeADGroup?SiteId=1 with that model in the body.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("2-Site settings", "Exclude AD Group")]
    public class ExcludeADGroupController : RASBaseController
    {

        /// <summary>
        /// Only the header service is passed to the base class.
        /// </summary>
        public ExcludeADGroupController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Add Exclude AD Group
        /// </summary>
        [HttpPost]
        [ProducesResponseType(201, Type = typeof(ExcludeADGroupsSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(AddExcludeADGroupProc), nameof(AddExcludeADGroupProcModel.__AllParameterSets))]
        public void Create([InputModel] AddExcludeADGroupProcModel procModel, [BindFromQuery] uint SiteId) { }


        /// <summary>
        /// Get Exclude AD Group
        /// </summary>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(ExcludeADGroupsSettings[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetExcludeADGroupProcModel), typeof(GetExcludeADGroupProc), nameof(GetExcludeADGroupProcModel.__AllParameterSets))]
        public void Get([BindFromQuery] uint SiteId) { }

        /// <summary>
        /// Remove Exclude AD group
        /// </summary>
        [HttpDelete]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveExcludeADGroupProc), nameof(RemoveExcludeADGroupProcModel.__AllParameterSets))]
        public void Remove([InputModel] RemoveExcludeADGroupProcModel procModel, [BindFromQuery] uint SiteId) { }
    }
}
