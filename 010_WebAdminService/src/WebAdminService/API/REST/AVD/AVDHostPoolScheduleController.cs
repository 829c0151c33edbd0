/*
 * Exposes the schedule endpoints inherited from ScheduleTargetIDController for AVD host pools
 * under api/AVD/HostPool/Schedule, with no actions declared here.
 */
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.AVD;

[Route("api/AVD/HostPool/Schedule")]
[ApiController]
[RASGroupController(defaultGroup: "0-Infrastructure/AVD/Host Pool", subGroup: "Schedule")]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<ScheduleObjType>(ScheduleObjType.HostPoolAVD)]
[BindFromController<ScheduleTargetType>(ScheduleTargetType.HostPool)]
public class AVDHostPoolScheduleController : ScheduleTargetIDController
{
    public AVDHostPoolScheduleController(IHeaderService headerService) : base(headerService)
    {

    }
}
