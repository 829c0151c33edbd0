/*
 * Declares the operating-system criterion of one rule of an object at
 * {id}/Rules/{ruleId}/Criteria/OSes: GET returns the whole AllowedOperatingSystems object and PUT
 * replaces it, answering 204. There is no add or remove route for this criterion.
 */
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Assignment
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class CriteriaOSObjWithRuleIdController : RASBaseController
    {
        public CriteriaOSObjWithRuleIdController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// GET takes no body and names both its model and process type in the attribute; PUT binds
        /// its model from the JSON body.
        /// </summary>
        [HttpGet("{id}/Rules/{ruleId}/Criteria/OSes")]
        [ProducesResponseType(200, Type = typeof(AllowedOperatingSystems))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaOSProcModel), typeof(GetCriteriaOSProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaOS(uint id, uint ruleId) { }

        [HttpPut("{id}/Rules/{ruleId}/Criteria/OSes")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetCriteriaOSProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void SetCriteriaOS([InputModel] SetCriteriaOSProcModel procModel, uint id, uint ruleId) { }
    }
}
