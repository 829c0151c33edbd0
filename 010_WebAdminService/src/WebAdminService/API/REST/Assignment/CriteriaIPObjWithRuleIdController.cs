/*
 * Declares IP criteria routes nested under a rule, at "{id}/Rules/{ruleId}/Criteria/IPs". Apart
 * from the route templates and the added ruleId parameter, the attributes match the controller
 * without a rule id. The bodies are empty, GET is typed to return a single AllowedIPsCriteria, and
 * a derived controller provides the route prefix and header service.
 */
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Assignment
{
    /// <summary>
    /// IgnoreApi hides these actions from the API explorer.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class CriteriaIPObjWithRuleIdController : RASBaseController
    {
        /// <summary>
        /// Only forwards the header service to RASBaseController.
        /// </summary>
        public CriteriaIPObjWithRuleIdController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// ruleId binds from the route as a uint, while RASOperation names only "Id".
        /// </summary>
        [HttpPost("{id}/Rules/{ruleId}/Criteria/IPs")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaIPProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaIP([InputModel] AddCriteriaIPProcModel procModel, uint id, uint ruleId) { }

        /// <summary>
        /// GET passes GetCriteriaIPProcModel to RASOperation since it has no body, and declares a
        /// single AllowedIPsCriteria object for 200.
        /// </summary>
        [HttpGet("{id}/Rules/{ruleId}/Criteria/IPs")]
        [ProducesResponseType(200, Type = typeof(AllowedIPsCriteria))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaIPProcModel), typeof(GetCriteriaIPProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaIP(uint id, uint ruleId) { }

        /// <summary>
        /// Remove takes a body model plus both ids and declares 204.
        /// </summary>
        [HttpDelete("{id}/Rules/{ruleId}/Criteria/IPs")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaIPProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaIP([InputModel] RemoveCriteriaIPProcModel procModel, uint id, uint ruleId) { }
    }
}
