/*
 * Declares two abstract bases for schedule endpoints that concrete controllers inherit.
 * ScheduleController supplies list, get, remove and disable-by-PUT actions keyed on a schedule id.
 * ScheduleTargetIDController adds four create actions, one per ScheduleActionType, plus add, list
 * and remove operations on a schedule's targets. Neither class declares a Route, so each derived
 * controller's own prefix comes before the method-level templates such as "{id}", "Reboot" or
 * "{id}/Target". The schedule process types are written fully qualified because only the
 * ScheduleTargetProc namespace is imported here.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.ScheduleProc.ScheduleTargetProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Marked so that API explorer skips the class. As an abstract class it is never itself a
    /// controller, and its actions reach the API only through subclasses. Almost every RASOperation
    /// here sets both ReuseParameterSetName and ForceParameterSetName. The parameter-set name
    /// varies by action: Name for the filtered list, and Id for get, remove and set. "{id}" binds
    /// to the Id parameter because ASP.NET Core matches route values to parameter names without
    /// regard to case.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class ScheduleController : RASBaseController
    {
        /// <summary>
        /// Forwards IHeaderService to RASBaseController; the class adds no fields.
        /// </summary>
        public ScheduleController(IHeaderService headerService) : base(headerService) { }

        #region Schedule

        /// <summary>
        /// Get Schedules
        /// </summary>
        /// <param name="SiteId"></param>
        /// <param name="Name"></param>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(Schedule[]))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Not found
        [RASOperation(typeof(RASAdminEngine.Processes.ScheduleProc.GetScheduleProcModel), typeof(RASAdminEngine.Processes.ScheduleProc.GetScheduleProc), nameof(Name), ReuseParameterSetName = true, ForceParameterSetName = true)]
        public void GetList([BindFromQuery] uint SiteId, [BindFromQuery] string Name) { }

        /// <summary>
        /// Get Schedules
        /// </summary>
        /// <param name="Id"></param>
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(Schedule))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Not found
        [RASOperation(typeof(RASAdminEngine.Processes.ScheduleProc.GetScheduleProcModel), typeof(RASAdminEngine.Processes.ScheduleProc.GetScheduleProc), nameof(Id), ReuseParameterSetName = true, ForceParameterSetName = true)]
        public void GetByID(uint Id) { }

        /// <summary>
        /// Remove Schedule
        /// </summary>
        /// <param name="Id"></param>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Not found
        [RASOperation(typeof(RASAdminEngine.Processes.ScheduleProc.RemoveScheduleProcModel), typeof(RASAdminEngine.Processes.ScheduleProc.RemoveScheduleProc), nameof(Id), ReuseParameterSetName = true, ForceParameterSetName = true)]
        public void Remove(uint Id) { }

        /// <summary>
        /// Set (Disable)
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Not found
        [RASOperation(typeof(RASAdminEngine.Processes.ScheduleProc.SetScheduleProc), nameof(RASAdminEngine.Processes.ScheduleProc.SetScheduleProcModel.Id), ReuseParameterSetName = true, ForceParameterSetName = true)]
        public void SetDisable([InputModel] RASAdminEngine.Processes.ScheduleProc.SetScheduleProcModel procModel, uint id) { }

        #endregion
    }

    /// <summary>
    /// Builds on ScheduleController, so subclasses get both the base schedule routes and the ones
    /// declared here. POST "Disable", "Reboot", "Startup" and "Shutdown" all use NewScheduleProc
    /// with a NewScheduleProcModel body. Each binds a different ScheduleActionType value, and that
    /// value is what separates them. Only CreateDisable passes the "Id-TargetID" parameter-set
    /// name. The target actions are grouped under "Target" and live at "{id}/Target": POST adds and
    /// answers 201, GET returns a uint array, and DELETE answers 204 or 404. AddTarget sets
    /// ReuseParameterSetName without ForceParameterSetName. The POST routes don't collide with the
    /// base class, which declares no POST route of its own.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class ScheduleTargetIDController : ScheduleController
    {
        /// <summary>
        /// Chains to ScheduleController, which passes IHeaderService on to RASBaseController.
        /// </summary>
        public ScheduleTargetIDController(IHeaderService headerService) : base(headerService) { }

        #region Schedule

        /// <summary>
        /// New Schedule Disable
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPost("Disable")]
        [BindFromController<ScheduleActionType>(ScheduleActionType.Disable)]
        [ProducesResponseType(200, Type = typeof(Schedule))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(409)]    // Target already exists
        [RASOperation(typeof(RASAdminEngine.Processes.ScheduleProc.NewScheduleProc), "Id-TargetID", ReuseParameterSetName = true, ForceParameterSetName = true)]
        public void CreateDisable([InputModel] RASAdminEngine.Processes.ScheduleProc.NewScheduleProcModel procModel) { }

        /// <summary>
        /// New Schedule Reboot
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPost("Reboot")]
        [BindFromController<ScheduleActionType>(ScheduleActionType.Reboot)]
        [ProducesResponseType(200, Type = typeof(Schedule))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(409)]    // Target already exists
        [RASOperation(typeof(RASAdminEngine.Processes.ScheduleProc.NewScheduleProc), ReuseParameterSetName = true, ForceParameterSetName = true)]
        public void CreateReboot([InputModel] RASAdminEngine.Processes.ScheduleProc.NewScheduleProcModel procModel) { }

        /// <summary>
        /// New Schedule Startup
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPost("Startup")]
        [BindFromController<ScheduleActionType>(ScheduleActionType.Startup)]
        [ProducesResponseType(200, Type = typeof(Schedule))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(409)]    // Target already exists
        [RASOperation(typeof(RASAdminEngine.Processes.ScheduleProc.NewScheduleProc), ReuseParameterSetName = true, ForceParameterSetName = true)]
        public void CreateStartup([InputModel] RASAdminEngine.Processes.ScheduleProc.NewScheduleProcModel procModel) { }

        /// <summary>
        /// New Schedule Shutdown
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPost("Shutdown")]
        [BindFromController<ScheduleActionType>(ScheduleActionType.Shutdown)]
        [ProducesResponseType(200, Type = typeof(Schedule))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(409)]    // Target already exists
        [RASOperation(typeof(RASAdminEngine.Processes.ScheduleProc.NewScheduleProc), ReuseParameterSetName = true, ForceParameterSetName = true)]
        public void CreateShutdown([InputModel] RASAdminEngine.Processes.ScheduleProc.NewScheduleProcModel procModel) { }

        #endregion
        #region Target

        /// <summary>
        /// Add target
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="Id"></param>
        [RASGroupOperation("Target")]
        [HttpPost("{id}/Target")]
        [ProducesResponseType(201)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(409)]    // Target already exists
        [RASOperation(typeof(AddScheduleTargetProc), "Id-TargetID", ReuseParameterSetName = true)]
        public void AddTarget([InputModel] AddScheduleTargetProcModel procModel, uint Id) { }

        /// <summary>
        /// Get Target list
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="Id"></param>
        [RASGroupOperation("Target")]
        [HttpGet("{id}/Target")]
        [ProducesResponseType(200, Type = typeof(uint[]))]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(409)]
        [RASOperation(typeof(GetScheduleTargetProc), "Id", ReuseParameterSetName = true, ForceParameterSetName = true)]
        public void GetTargetList([InputModel] GetScheduleTargetProcModel procModel, uint Id) { }

        /// <summary>
        /// Remove Target
        /// </summary>
        /// <param name="procModel"></param>
        /// <param name="Id"></param>
        [RASGroupOperation("Target")]
        [HttpDelete("{id}/Target")]
        [ProducesResponseType(204)]    // Success
        [ProducesResponseType(401)]    // Unauthorized
        [ProducesResponseType(404)]    // Target does not exists
        [RASOperation(typeof(RemoveScheduleTargetProc), "Id-TargetID", ReuseParameterSetName = true, ForceParameterSetName = true)]
        public void RemoveTarget([InputModel] RemoveScheduleTargetProcModel procModel, uint Id) { }

        #endregion
    }
}
