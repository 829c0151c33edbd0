/*
 * Mounts the inherited ScheduleTargetHostController actions under
 * api/Provider/VM/AVDHost/Schedule. It fixes ScheduleObjType.AVDHost and ScheduleTargetType.None
 * at class level and keeps the actions visible in API exploration.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Schedule;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD
{
    [Route("api/Provider/VM/AVDHost/Schedule")]
    [RASGroupController("0-Infrastructure/AVD/Host", "Schedule")]
    [ApiController]
    [BindFromController<ScheduleObjType>(ScheduleObjType.AVDHost)]
    [BindFromController<ScheduleTargetType>(ScheduleTargetType.None)]
    [ApiExplorerSettings(IgnoreApi = false)]
    public class AVDHostScheduleController : ScheduleTargetHostController
    {
        public AVDHostScheduleController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
