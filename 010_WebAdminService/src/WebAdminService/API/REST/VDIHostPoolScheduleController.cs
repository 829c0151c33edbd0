/*
 * Publishes the schedule actions inherited from ScheduleTargetIDController under
 * api/VDI/HostPool/Schedule, binding two fixed values: ScheduleObjType.AUTO_UPDATE and
 * ScheduleTargetType.VDI_POOL.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.Schedule;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;


namespace WebAdminService.API.REST
{
    /// <summary>
    /// VDIHostPoolScheduleMessageController uses this same prefix and the same bindings, so actions
    /// from the two base controllers must not resolve to the same path and verb.
    /// </summary>
    [Route("api/VDI/HostPool/Schedule")]
    [ApiController]
    [RASGroupController("0-Infrastructure/VDI/Host Pool", "Schedule")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<ScheduleObjType>(ScheduleObjType.AUTO_UPDATE)]
    [BindFromController<ScheduleTargetType>(ScheduleTargetType.VDI_POOL)]
    public class VDIHostPoolScheduleController: ScheduleTargetIDController
    {
        public VDIHostPoolScheduleController(IHeaderService headerService) : base(headerService) { }
    }

}
