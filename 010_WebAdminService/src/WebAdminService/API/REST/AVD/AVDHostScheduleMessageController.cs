/*
 * Mounts the inherited ScheduleMessageController actions on the same route as
 * AVDHostScheduleController, with the same two values fixed by BindFromController. Message and
 * schedule endpoints therefore share one path prefix and one documentation group.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;

namespace WebAdminService.API.REST.AVD
{
    [Route("api/Provider/VM/AVDHost/Schedule")]
    [ApiController]
    [RASGroupController("0-Infrastructure/AVD/Host", "Schedule")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<ScheduleObjType>(ScheduleObjType.AVDHost)]
    [BindFromController<ScheduleTargetType>(ScheduleTargetType.None)]
    public class AVDHostScheduleMessageController : ScheduleMessageController
    {
        public AVDHostScheduleMessageController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
