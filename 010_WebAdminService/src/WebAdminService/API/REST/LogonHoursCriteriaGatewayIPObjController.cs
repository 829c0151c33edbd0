/*
 * Exposes the Gateway IP criteria endpoints for logon hours; the class adds no members, so every
 * action comes from the inherited CriteriaGatewayIPObjController.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The inherited action templates are joined to the literal api/LogonHours prefix, and
    /// BindFromController tags this controller with CriteriaObjType.LogonHours for those actions.
    /// </summary>
    [ApiController]
    [Route("api/LogonHours")]
    [BindFromController<CriteriaObjType>(CriteriaObjType.LogonHours)]
    [RASGroupController("2-Site settings/Logon Hours/Criteria", "Gateway IP")]
    [ApiExplorerSettings(IgnoreApi = false)]
    public class LogonHoursCriteriaGatewayIPObjController : WebAdminService.API.REST.Assignment.CriteriaGatewayIPObjController
    {
        /// <param name="headerService">Header services</param>
        public LogonHoursCriteriaGatewayIPObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
