/*
 * Declares REST actions for schedules that act on target hosts. Four POST actions create a
 * schedule by pairing the TargetHost target type with a fixed action. Three actions under
 * "{id}/Target" add, list and remove the native hosts of an existing schedule. The class is
 * abstract, has no route of its own and derives from ScheduleController, so a derived controller
 * supplies the path prefix. All action bodies are empty, and the attributes carry the proc types,
 * parameter sets and bound values.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.ScheduleProc;
using ScheduleTargetNativeHostCollection = RASAdminEngine.Core.OutputModels.Schedule.TargetNativeHost[];
using RASAdminEngine.Processes.ScheduleProc.ScheduleTargetProc;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// IgnoreApi keeps this class out of ASP.NET Core's API explorer output.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class ScheduleTargetHostController : ScheduleController
    {
        public ScheduleTargetHostController(IHeaderService headerService) : base(headerService)
        {
        }

        #region NewTargetHost
        /// <summary>
        /// The four Create actions differ only in route and in the ScheduleActionType they bind.
        /// Each binds ScheduleTargetType.TargetHost and runs NewScheduleProc with the "TargetHost"
        /// parameter set. For example, a POST to "Reboot" pairs TargetHost with
        /// ScheduleActionType.Reboot. Success returns 200 with the Schedule, and 409 is documented
        /// as a conflict.
        /// </summary>
        [RASOperation(typeof(NewScheduleProc), "TargetHost", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [BindFromControllerAttribute<ScheduleTargetType>(ScheduleTargetType.TargetHost)]
        [BindFromControllerAttribute<ScheduleActionType>(ScheduleActionType.Disable)]
        [HttpPost("Disable")]

        [ProducesResponseType(typeof(Schedule), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public void CreateDisable([InputModel] NewScheduleProcModel procModel)
        { }

        [RASOperation(typeof(NewScheduleProc), "TargetHost", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [BindFromControllerAttribute<ScheduleTargetType>(ScheduleTargetType.TargetHost)]
        [BindFromControllerAttribute<ScheduleActionType>(ScheduleActionType.Reboot)]
        [HttpPost("Reboot")]

        [ProducesResponseType(typeof(Schedule), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public void CreateReboot([InputModel] NewScheduleProcModel procModel)
        { }

        [RASOperation(typeof(NewScheduleProc), "TargetHost", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [BindFromControllerAttribute<ScheduleTargetType>(ScheduleTargetType.TargetHost)]
        [BindFromControllerAttribute<ScheduleActionType>(ScheduleActionType.Startup)]
        [HttpPost("Startup")]

        [ProducesResponseType(typeof(Schedule), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public void CreateStartup([InputModel] NewScheduleProcModel procModel)
        { }

        [RASOperation(typeof(NewScheduleProc), "TargetHost", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [BindFromControllerAttribute<ScheduleTargetType>(ScheduleTargetType.TargetHost)]
        [BindFromControllerAttribute<ScheduleActionType>(ScheduleActionType.Shutdown)]
        [HttpPost("Shutdown")]

        [ProducesResponseType(typeof(Schedule), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public void CreateShutdown([InputModel] NewScheduleProcModel procModel)
        { }
        #endregion

        #region TargetNativeHost
        /// <summary>
        /// Add and Remove use the "Id-TargetNativeHost" parameter set, while Get uses "Id". The
        /// parameter is named Id and the template uses {id}; this still binds because ASP.NET Core
        /// matches route values without regard to case.
        /// </summary>
        [RASGroupOperation("Target")]
        [RASOperation(typeof(AddScheduleTargetProc), "Id-TargetNativeHost", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [HttpPost("{id}/Target")]

        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public void AddTargetNativeHost([InputModel] AddScheduleTargetHostProcModel procModel, uint Id)
        { }

        /// <summary>
        /// This GET still takes an [InputModel] alongside the schedule id. It documents an array of
        /// TargetNativeHost on success.
        /// </summary>
        [RASGroupOperation("Target")]
        [RASOperation(typeof(GetScheduleTargetProc), "Id", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [HttpGet("{id}/Target")]

        [ProducesResponseType(typeof(ScheduleTargetNativeHostCollection), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetTargetNativeHostList([InputModel] GetScheduleTargetProcModel procModel,uint Id )
        { }

        /// <summary>
        /// The DELETE shares its path with Add and Get, and the route holds only the schedule id.
        /// Anything else the removal needs can only come through the input model.
        /// </summary>
        [RASGroupOperation("Target")]
        [RASOperation(typeof(RemoveScheduleTargetProc), "Id-TargetNativeHost", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [HttpDelete("{id}/Target")]

        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void RemoveTargetNativeHost([InputModel] RemoveScheduleTargetHostProcModel procModel, uint Id)
        { }
        #endregion
    }
}
