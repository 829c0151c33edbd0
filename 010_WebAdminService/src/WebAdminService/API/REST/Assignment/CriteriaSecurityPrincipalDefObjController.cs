/*
 * Declares add, list and remove actions for security principal entries of assignment criteria, all
 * on the relative route Criteria/SecurityPrincipals under the deriving controller's Route. POST
 * binds an AddCriteriaSecurityPrincipalProcModel body and declares 201 or 409. GET documents a
 * List of SecurityPrincipalCriteriaEntry. DELETE binds a RemoveCriteriaSecurityPrincipalProcModel
 * body and declares 204. Each action also takes siteId from the query. IgnoreApi keeps this
 * abstract type out of API explorer descriptions.
 */
using Common;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using System.Collections.Generic;
using WebAdminService.API.REST;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.Helpers;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Assignment
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class CriteriaSecurityPrincipalDefObjController : RASBaseController
    {
        public CriteriaSecurityPrincipalDefObjController(IHeaderService headerService) : base(headerService)
        {
        }

        [HttpPost("Criteria/SecurityPrincipals")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaSecurityPrincipalProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaSecurityPrincipal([InputModel] AddCriteriaSecurityPrincipalProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }

        /// <summary>
        /// The GET names GetCriteriaSecurityPrincipalProcModel as its model type, whereas add and
        /// remove take their models from the request body.
        /// </summary>
        [HttpGet("Criteria/SecurityPrincipals")]
        [ProducesResponseType(200, Type = typeof(List<SecurityPrincipalCriteriaEntry>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaSecurityPrincipalProcModel), typeof(GetCriteriaSecurityPrincipalProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaSecurityPrincipal([BindFromQuery("")] uint siteId)
        {

        }

        [HttpDelete("Criteria/SecurityPrincipals")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaSecurityPrincipalProc), RASParameterSetDefaults.Default, ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaSecurityPrincipal([InputModel] RemoveCriteriaSecurityPrincipalProcModel procModel, [BindFromQuery("")] uint siteId)
        {

        }
    }
}
