using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using RASAdminEngine.Core;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Controller representing a client policy Criteria setting.
    /// </summary>
    [Route("api/ClientPolicies")]
    [RASGroupController("4-Policies/Assignments/Criteria", "0-Basic Operations")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaObjType>(CriteriaObjType.ClientPolicy, "")]
    public class ClientPoliciesCriteriaObjController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientPoliciesCriteriaObjController"/> class.
        /// </summary>
        /// <param name="headerService">A header service to extract settings.</param>
        public ClientPoliciesCriteriaObjController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Get Client policy Criteria settings.
        /// </summary>
        /// <param name="id">Policy Id.</param>
        [HttpGet("{id}/Rules/{ruleId}/Criteria")]
        [ProducesResponseType(200, Type = typeof(ClientPolicyCriteria))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaProcModel), typeof(GetCriteriaProc), "Id")]
        public void GetCriteria(uint id, uint ruleId)
        {
        }


        /// <summary>
        /// Update Client policy Criteria settings.
        /// </summary>
        /// <param name="id">The client policy Id.</param>
        /// <param name="ruleId">The rule Id.</param>
        /// <param name="procModel">The client policy Criteria settings.</param>
        [HttpPut("{id}/Rules/{ruleId}/Criteria")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetCriteriaProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateCriteria([InputModel] SetClientPolicyCriteriaProcModel procModel, uint id, uint ruleId)
        {
        }
    }
}
