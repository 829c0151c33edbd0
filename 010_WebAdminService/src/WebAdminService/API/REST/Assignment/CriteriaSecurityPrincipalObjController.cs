/*
 * Declares add, list and remove HTTP actions for the security principal criteria of an object
 * addressed by id. Each body is empty, and RASOperation names the process behind the route
 * together with the "Id" member. GET returns a list of SecurityPrincipalCriteriaEntry. The class
 * is abstract, leaving the header service and route prefix to a derived controller.
 */
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Assignment
{
    /// <summary>
    /// IgnoreApi hides this class's actions from the API explorer.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class CriteriaSecurityPrincipalObjController : RASBaseController
    {
        /// <summary>
        /// Hands the header service to RASBaseController without keeping anything itself.
        /// </summary>
        public CriteriaSecurityPrincipalObjController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Add binds its body through InputModel and is the only route here that declares 409.
        /// </summary>
        [HttpPost("{id}/Criteria/SecurityPrincipals")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaSecurityPrincipalProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaSecurityPrincipal([InputModel] AddCriteriaSecurityPrincipalProcModel procModel, uint id) { }

        /// <summary>
        /// GET takes no body, so GetCriteriaSecurityPrincipalProcModel is passed to RASOperation
        /// next to the process type.
        /// </summary>
        [HttpGet("{id}/Criteria/SecurityPrincipals")]
        [ProducesResponseType(200, Type = typeof(List<SecurityPrincipalCriteriaEntry>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaSecurityPrincipalProcModel), typeof(GetCriteriaSecurityPrincipalProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaSecurityPrincipal(uint id) { }

        /// <summary>
        /// Remove reads a body model like add and declares 204.
        /// </summary>
        [HttpDelete("{id}/Criteria/SecurityPrincipals")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaSecurityPrincipalProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaSecurityPrincipal([InputModel] RemoveCriteriaSecurityPrincipalProcModel procModel, uint id) { }
    }
}
