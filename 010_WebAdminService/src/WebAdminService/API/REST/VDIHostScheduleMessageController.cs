/*
 * Exposes the schedule-message endpoints of ScheduleMessageController. It uses the same route,
 * group and BindFromController values as the VDI host schedule controller, so both base classes'
 * actions share one path prefix.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Schedule;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST;

[Route("api/Provider/VM/VDIHost/Schedule")]
[ApiController]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<ScheduleObjType>(ScheduleObjType.Schedule)]
[BindFromController<ScheduleTargetType>(ScheduleTargetType.VDIHostSchedule)]
[RASGroupController("0-Infrastructure/VDI/Host", "Schedule")]
public class VDIHostScheduleMessageController : ScheduleMessageController
{
    public VDIHostScheduleMessageController(IHeaderService headerService) : base(headerService) { }
}
