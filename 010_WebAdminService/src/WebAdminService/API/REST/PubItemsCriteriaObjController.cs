using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Criteria Controller
    /// </summary>
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing/Filters/Criteria", "0-Basic Operations")]
    [BindFromController<CriteriaObjType>(CriteriaObjType.PubItem)]
    public class PubItemsCriteriaObjController : RASBaseController
    {
        /// <summary>
        /// Criteria Controller Constructor
        /// </summary>
        public PubItemsCriteriaObjController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Returns <see cref="IAssignmentCriteria"/> based on id
        /// </summary>
        [HttpGet("{id}/Rules/{ruleId}/Criteria")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PubItemCriteria))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetCriteriaProcModel), typeof(GetCriteriaProc), "Id")]
        public void GetCriteria(uint id, uint ruleId)
        {
        }

        /// <summary>
        /// Replaces whole <see cref="IAssignmentCriteria"/> data
        /// </summary>
        [HttpPut("{id}/Rules/{ruleId}/Criteria")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetCriteriaProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateCriteria([InputModel] SetPubItemCriteriaProcModel procModel, uint id, uint ruleId)
        {
        }
    }
}
