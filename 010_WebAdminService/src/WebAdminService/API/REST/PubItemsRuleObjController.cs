using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;
using RASAdminEngine.Processes.AssignmentProc.RuleProc;
using System.Collections.Generic;
using WebAdminService.API.REST.Assignment;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Rules Controller
    /// </summary>
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing/Filters", "Rule")]
    [BindFromController<RuleObjType>(RuleObjType.PubItem)]
    public class PubItemsRuleObjController : RuleObjController
    {
        /// <summary>
        /// Rule Controller Constructor
        /// </summary>
        public PubItemsRuleObjController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Returns Rule <see cref="IAssignmentRule"/> based on id and ruleId
        /// </summary>
        [HttpGet("{id}/Rules/{ruleId}")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubItemRule))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetRuleProcModel), typeof(GetRuleProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public new void GetRule(uint id, uint ruleId)
        {
        }

        /// <summary>
        /// Returns array of Rules <see cref="IAssignmentRule"/> based on id
        /// </summary>
        [HttpGet("{id}/Rules")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(List<PubItemRule>))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetRuleProcModel), typeof(GetRuleProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public new void GetRules(uint id)
        {
        }
    }
}
