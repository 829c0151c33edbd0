/*
 * Declares the write routes for the rules of an object: POST {id}/Rules adds a rule, while PUT and
 * DELETE {id}/Rules/{ruleId} change or remove one. The actions are empty and act only through
 * their RASOperation attributes, each with "Id" and the force and reuse parameter-set flags.
 */
using System.Collections.Generic;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using RASAdminEngine.Processes.AssignmentProc.RuleProc;
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Assignment
{
    /// <summary>
    /// The rules of an object (its kind bound by the controller's RuleObjType); each concrete controller reads them (GetRule, GetRules) with its own rule type.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class RuleObjController : RASBaseController
    {
        public RuleObjController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// POST has no ruleId in its path and documents 409 for a conflict; its model is bound from
        /// the JSON body.
        /// </summary>
        [HttpPost("{id}/Rules")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddRuleProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddRule([InputModel] AddRuleProcModel procModel, uint id) { }

        /// <summary>
        /// SetRule and RemoveRule address one rule through the ruleId segment and answer 204; their
        /// models come from the JSON body through InputModelBinder.
        /// </summary>
        [HttpPut("{id}/Rules/{ruleId}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetRuleProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void SetRule([InputModel] SetRuleProcModel procModel, uint id, uint ruleId) { }

        [HttpDelete("{id}/Rules/{ruleId}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveRuleProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveRule([InputModel] RemoveRuleProcModel procModel, uint id, uint ruleId) { }
    }
}
