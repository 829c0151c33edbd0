using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Core.Attributes;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using WebAdminService.API.REST.Assignment;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Controller representing a client policy Criteria OS setting.
    /// </summary>
    [Route("api/ClientPolicies")]
    [RASGroupController("4-Policies/Assignments/Criteria", "Operating System")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaObjType>(CriteriaObjType.ClientPolicy, "")]
    public class ClientPoliciesCriteriaOSObjController : CriteriaOSObjWithRuleIdController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientPoliciesCriteriaOSObjController"/> class.
        /// </summary>
        /// <param name="headerService">A header service to extract settings.</param>
        public ClientPoliciesCriteriaOSObjController(IHeaderService headerService) : base(headerService)
        {
        }        
    }
}
