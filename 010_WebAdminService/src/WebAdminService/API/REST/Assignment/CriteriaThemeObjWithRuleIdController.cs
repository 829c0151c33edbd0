/*
 * Declares the theme criteria routes of one rule of an object at
 * {id}/Rules/{ruleId}/Criteria/Themes: POST adds, DELETE removes, and GET returns the rule's
 * themes as a plain list of uint values rather than entry objects. Action bodies are empty; the
 * RASOperation attributes name the processes to run.
 */
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Assignment
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class CriteriaThemeObjWithRuleIdController : RASBaseController
    {
        public CriteriaThemeObjWithRuleIdController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Add and Remove bind their models from the JSON body through InputModelBinder; a string
        /// written as "A|B" for an enum-typed property is rewritten to "A,B" first.
        /// </summary>
        [HttpPost("{id}/Rules/{ruleId}/Criteria/Themes")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaThemeProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaTheme([InputModel] AddCriteriaThemeProcModel procModel, uint id, uint ruleId) { }

        [HttpGet("{id}/Rules/{ruleId}/Criteria/Themes")]
        [ProducesResponseType(200, Type = typeof(List<uint>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaThemeProcModel), typeof(GetCriteriaThemeProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaTheme(uint id, uint ruleId) { }

        [HttpDelete("{id}/Rules/{ruleId}/Criteria/Themes")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaThemeProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaTheme([InputModel] RemoveCriteriaThemeProcModel procModel, uint id, uint ruleId) { }
    }
}
