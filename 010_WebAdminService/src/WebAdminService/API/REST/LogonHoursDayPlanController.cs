/*
 * Provides the day plan endpoints for logon hours by inheriting all actions from DayPlanController
 * without adding members.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminServiceTests.REST;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Routes sit under api/LogonHours, and BindFromController tags the controller with
    /// DayPlanObjType.LogonHours rather than a criteria type.
    /// </summary>
    [ApiController]
    [Route("api/LogonHours")]
    [BindFromController<DayPlanObjType>(DayPlanObjType.LogonHours)]
    [RASGroupController("2-Site settings/Logon Hours", "DayPlan")]
    [ApiExplorerSettings(IgnoreApi = false)]
    public class LogonHoursDayPlanController : DayPlanController
    {
        /// <param name="headerService">Header services</param>
        public LogonHoursDayPlanController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
