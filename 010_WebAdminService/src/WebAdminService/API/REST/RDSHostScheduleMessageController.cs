/*
 * Reuses ScheduleMessageController for single session hosts. Its routes sit under
 * api/RDS/Host/Schedule, and it binds ScheduleTargetType.Server instead of the HostPool target
 * used by RDSHostPoolScheduleMessageController.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Schedule;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// RD Session Host -> Schedule -> RDSScheduleMessageController
    /// </summary>
    [Route("api/RDS/Host/Schedule")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host", "Schedule")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<ScheduleObjType>(ScheduleObjType.Message, "")]
    [BindFromController<ScheduleTargetType>(ScheduleTargetType.Server, "")]
    public class RDSScheduleMessageController
        : ScheduleMessageController
    {
        /// <summary>
        /// Only forwards the header service to the base constructor; the class keeps no state.
        /// </summary>
        public RDSScheduleMessageController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
