/*
 * Declares hardware ID criteria routes nested under a rule, at
 * "{id}/Rules/{ruleId}/Criteria/HardwareIDs". Apart from the route templates and the extra ruleId
 * parameter, every attribute matches the controller without a rule id, including the "Id" member
 * named in RASOperation. The bodies are empty, and a derived controller provides the header
 * service and the route prefix.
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
    public abstract class CriteriaHardwareIDObjWithRuleIdController : RASBaseController
    {
        /// <summary>
        /// Forwards the header service to RASBaseController.
        /// </summary>
        public CriteriaHardwareIDObjWithRuleIdController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Both id and ruleId are uint, so a negative or non-numeric route segment cannot bind to
        /// them.
        /// </summary>
        [HttpPost("{id}/Rules/{ruleId}/Criteria/HardwareIDs")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddCriteriaHardwareIDProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void AddCriteriaHardwareID([InputModel] AddCriteriaHardwareIDProcModel procModel, uint id, uint ruleId) { }

        /// <summary>
        /// With no body parameter, GET names GetCriteriaHardwareIDProcModel in RASOperation itself.
        /// </summary>
        [HttpGet("{id}/Rules/{ruleId}/Criteria/HardwareIDs")]
        [ProducesResponseType(200, Type = typeof(List<HardwareIDCriteriaEntry>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaHardwareIDProcModel), typeof(GetCriteriaHardwareIDProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteriaHardwareID(uint id, uint ruleId) { }

        /// <summary>
        /// Remove binds a body model plus both route ids and declares 204 on success.
        /// </summary>
        [HttpDelete("{id}/Rules/{ruleId}/Criteria/HardwareIDs")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveCriteriaHardwareIDProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void RemoveCriteriaHardwareID([InputModel] RemoveCriteriaHardwareIDProcModel procModel, uint id, uint ruleId) { }
    }
}
