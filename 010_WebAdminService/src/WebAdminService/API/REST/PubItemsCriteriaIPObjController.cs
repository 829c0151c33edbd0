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
    [RASGroupController("3-Publishing/Filters/Criteria", "IP")]
    [BindFromController<CriteriaObjType>(CriteriaObjType.PubItem)]
    public class PubItemsCriteriaIPObjController : CriteriaIPObjWithRuleIdController
    {
        /// <summary>
        /// Criteria Controller Constructor
        /// </summary>
        public PubItemsCriteriaIPObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
