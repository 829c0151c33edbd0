using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using WebAdminService.API.REST.Assignment;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Criteria Controller
    /// </summary>
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [Route("api/PubItems")]
    [RASGroupController("3-Publishing/Filters/Criteria", "Operating System")]
    [BindFromController<CriteriaObjType>(CriteriaObjType.PubItem)]
    public class PubItemsCriteriaOSObjController : CriteriaOSObjWithRuleIdController
    {
        /// <summary>
        /// Criteria Controller Constructor
        /// </summary>
        public PubItemsCriteriaOSObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
