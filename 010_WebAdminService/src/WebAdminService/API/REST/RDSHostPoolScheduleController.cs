/*
 * Inherits its actions from ScheduleTargetIDController under api/RDS/HostPool/Schedule, binding
 * ScheduleObjType.Message and ScheduleTargetType.HostPool through BindFromController.
 * RDSHostPoolScheduleMessageController uses the same route prefix, group and bindings, so the two
 * base classes' action templates share one prefix.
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
    /// 3-Infrastructure->4-RD Session Host->3-Host Pool->Schedule->RDSHostPoolScheduleController
    /// </summary>
    [Route("api/RDS/HostPool/Schedule")]
    [ApiController]
    [RASGroupController("0-Infrastructure/RD Session Hosts/3-Host Pool", "Schedule")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<ScheduleObjType>(ScheduleObjType.Message, "")]
    [BindFromController<ScheduleTargetType>(ScheduleTargetType.HostPool, "")]
    public class RDSHostPoolScheduleController
        : ScheduleTargetIDController
    {
        /// <summary>
        /// Forwards the header service to the base constructor only; nothing else is initialised.
        /// </summary>
        public RDSHostPoolScheduleController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
