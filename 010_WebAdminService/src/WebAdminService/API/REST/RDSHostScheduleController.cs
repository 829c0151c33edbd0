/*
 * Publishes the schedule endpoints of ScheduleTargetIDController under api/RDS/Host/Schedule,
 * bound through two BindFromController attributes to ScheduleObjType.Host and
 * ScheduleTargetType.Host; the class is named RDSScheduleController, not after its file.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Schedule;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST
{
    // Schedule host object controller
    [Route("api/RDS/Host/Schedule")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/2-Host", "Schedule")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<ScheduleObjType>(ScheduleObjType.Host)]
    [BindFromController<ScheduleTargetType>(ScheduleTargetType.Host)]

    public class RDSScheduleController : ScheduleTargetIDController
    {
        /// <summary>
        /// Forwards the header service to the base class.
        /// </summary>
        public RDSScheduleController(IHeaderService headerService) : base(headerService)
        {
        }

    }
}
