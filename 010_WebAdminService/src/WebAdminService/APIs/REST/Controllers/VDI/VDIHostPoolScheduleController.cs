using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Versioning;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Models;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Validation;
using WebAdminService.Exceptions;
using WebAdminService.Helpers;


namespace WebAdminService.API.REST
{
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
