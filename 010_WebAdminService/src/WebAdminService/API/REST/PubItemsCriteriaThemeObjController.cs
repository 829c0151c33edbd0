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
    [RASGroupController("3-Publishing/Filters/Criteria", "Theme")]
    [BindFromController<CriteriaObjType>(CriteriaObjType.PubItem)]
    public class PubItemsCriteriaThemeObjController : CriteriaThemeObjWithRuleIdController
    {
        /// <summary>
        /// Criteria Controller Constructor
        /// </summary>
        public PubItemsCriteriaThemeObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
