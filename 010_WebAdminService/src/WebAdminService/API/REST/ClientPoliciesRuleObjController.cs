using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using RASAdminEngine.Processes.AssignmentProc.RuleProc;
using WebAdminService.API.REST.Assignment;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Represents rule settings object controller.
    /// </summary>
    [Route("api/ClientPolicies")]
    [RASGroupController("4-Policies/Assignments", "Rule")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<RuleObjType>(RuleObjType.ClientPolicy, "")]
    public class ClientPoliciesRuleObjController : RuleObjController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientPoliciesRuleObjController"/> class.
        /// </summary>
        /// <param name="headerService">A header service to extract settings.</param>
        public ClientPoliciesRuleObjController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Gets a rule.
        /// </summary>
        /// <param name="id">Site or client policy Id.</param>
        /// <param name="ruleId">ID of the rule to retrieve.</param>
        [HttpGet("{id}/Rules/{ruleId}")]
        [ProducesResponseType(200, Type = typeof(ClientPolicyRule))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetRuleProcModel), typeof(GetRuleProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetRule(uint id, uint ruleId)
        {
        }        

        /// <summary>
        /// Fetch list of rules for client policy.
        /// </summary>
        /// <param name="id">Site or client policy Id.</param>
        [HttpGet("{id}/Rules")]
        [ProducesResponseType(200, Type = typeof(List<ClientPolicyRule>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetRuleProcModel), typeof(GetRuleProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetRules(uint id)
        {
        }
    }
}
