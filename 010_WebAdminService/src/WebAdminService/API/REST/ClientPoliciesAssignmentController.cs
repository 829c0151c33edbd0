using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.ClientPolicyProc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Controller representing the client policies assignment.
    /// </summary>
    [Route("api/ClientPolicies")]
    [RASGroupController("4-Policies/Assignments", "0-Basic Operations")]
    [ApiController]
    public class ClientPoliciesAssignmentController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientPoliciesAssignmentController"/> class.
        /// </summary>
        /// <param name="headerService">A header service to extract settings.</param>
        public ClientPoliciesAssignmentController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Fetch the client policy assignment.
        /// </summary>
        /// <param name="id">Id of client policy.</param>
        [HttpGet("{id}/Assignment")]
        [ProducesResponseType(200, Type = typeof(ClientPolicyAssignment))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetClientPolicyAssignmentProcModel), typeof(GetClientPolicyAssignmentProc), "Id")]
        public void GetAssignment(uint id)
        {
        }

        /// <summary>
        /// Update the client policy assignment.
        /// </summary>
        /// <param name="id">Policy Id.</param>
        /// <param name="procModel">The new policy settings.</param>
        [HttpPut("{id}/Assignment")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetClientPolicyAssignmentProc), "Id")]
        public void SetAssignment([InputModel] SetClientPolicyAssignmentProcModel procModel, uint id)
        {
        }
    }
}
