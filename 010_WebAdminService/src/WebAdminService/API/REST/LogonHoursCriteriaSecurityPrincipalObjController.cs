/*
 * Exposes the security principal criteria endpoints for logon hours; the class adds no members, so
 * every action comes from the inherited CriteriaSecurityPrincipalObjController.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The inherited action templates are joined to the literal api/LogonHours prefix, and
    /// BindFromController tags this controller with CriteriaObjType.LogonHours for all of those
    /// actions.
    /// </summary>
    [ApiController]
    [Route("api/LogonHours")]
    [BindFromController<CriteriaObjType>(CriteriaObjType.LogonHours)]
    [RASGroupController("2-Site settings/Logon Hours/Criteria", "Security Principal")]
    [ApiExplorerSettings(IgnoreApi = false)]
    public class LogonHoursCriteriaSecurityPrincipalObjController : WebAdminService.API.REST.Assignment.CriteriaSecurityPrincipalObjController
    {
        /// <param name="headerService">Header services</param>
        public LogonHoursCriteriaSecurityPrincipalObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
