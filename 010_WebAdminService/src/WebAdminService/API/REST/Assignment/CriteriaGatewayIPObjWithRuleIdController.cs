/*
 * Declares the gateway IP criteria routes nested under a rule, at "{id}/Rules/{ruleId}". The
 * RASOperation arguments are the same as on the controller without a rule id. Only the route
 * templates and the extra ruleId parameter differ. The bodies are empty and the class is abstract,
 * so a derived controller provides the route prefix and the header service.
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
    /// IgnoreApi leaves these actions out of the API explorer.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class CriteriaGatewayIPObjWithRuleIdController : RASBaseController
    {
        /// <summary>
        /// The header service goes unchanged to RASBaseController.
        /// </summary>
        public CriteriaGatewayIPObjWithRuleIdController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// ruleId binds from the route as a uint, while RASOperation still names only "Id".
        /// </summary>
        [HttpPost("{id}/Rules/{ruleId}/Criteria/GatewayIPs")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaGatewayIPProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaGatewayIP([InputModel] AddCriteriaGatewayIPProcModel procModel, uint id, uint ruleId) { }

        /// <summary>
        /// The list route passes the model type GetCriteriaGatewayIPProcModel to RASOperation
        /// because it has no body parameter.
        /// </summary>
        [HttpGet("{id}/Rules/{ruleId}/Criteria/GatewayIPs")]
        [ProducesResponseType(200, Type = typeof(List<GatewayCriteriaEntry>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaGatewayIPProcModel), typeof(GetCriteriaGatewayIPProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaGatewayIP(uint id, uint ruleId) { }

        /// <summary>
        /// Remove binds a body model alongside both route ids and declares 204.
        /// </summary>
        [HttpDelete("{id}/Rules/{ruleId}/Criteria/GatewayIPs")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaGatewayIPProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaGatewayIP([InputModel] RemoveCriteriaGatewayIPProcModel procModel, uint id, uint ruleId) { }
    }
}
