/*
 * Declares the REST actions for the messages of a schedule: list, get, create, update and remove
 * under "{id}/Messages". The class is abstract and has no route of its own, so a derived
 * controller supplies the path prefix. Every action body is empty. Each action's RASOperation
 * names the proc types and the "Id" parameter set, and its ProducesResponseType entries list the
 * documented status codes.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.ScheduleProc.MessagesProc;
using RASScheduleMessageCollection = RASAdminEngine.Core.OutputModels.Schedule.ScheduleMessage[];

namespace WebAdminService.API.REST
{
    /// <summary>
    /// IgnoreApi keeps this class out of ASP.NET Core's API explorer output.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class ScheduleMessageController : RASBaseController
    {
        public ScheduleMessageController(IHeaderService headerService) : base(headerService)
        {
        }

        #region Message Get/Create/Set/Remove
        /// <summary>
        /// List and Get use the same proc model, proc and parameter set, and their routes differ
        /// only by the trailing messageId segment. List documents an array of messages, while Get
        /// documents a single one.
        /// </summary>
        [RASGroupOperation("Messages")]
        [RASOperation(typeof(GetScheduleMessageProcModel), typeof(GetScheduleMessageProc), "Id", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [HttpGet("{id}/Messages")]

        [ProducesResponseType(typeof(RASScheduleMessageCollection), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void List(uint id)
        { }

        [RASGroupOperation("Messages")]
        [RASOperation(typeof(GetScheduleMessageProcModel), typeof(GetScheduleMessageProc), "Id", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [HttpGet("{id}/Messages/{messageId}")]

        [ProducesResponseType(typeof(ScheduleMessage), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Get(uint id, uint messageId)
        { }

        /// <summary>
        /// Create and Set receive their proc model as an [InputModel] parameter, so their
        /// RASOperation names only the proc type. List, Get and Remove take no model and name both
        /// types. Create documents 201 on success.
        /// </summary>
        [RASGroupOperation("Messages")]
        [RASOperation(typeof(AddScheduleMessageProc), "Id", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [HttpPost("{id}/Messages")]

        [ProducesResponseType(typeof(ScheduleMessage), 201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Create([InputModel] AddScheduleMessageProcModel procModel, uint id)
        { }
        /// <summary>
        /// Set and Remove document 204, so on success they return no body, and messageId comes from
        /// the route next to the schedule id.
        /// </summary>
        [RASGroupOperation("Messages")]
        [RASOperation(typeof(SetScheduleMessageProc), "Id", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [HttpPut("{id}/Messages/{messageId}")]

        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Set([InputModel] SetScheduleMessageProcModel procModel, uint id, uint messageId)
        { }

        [RASGroupOperation("Messages")]
        [RASOperation(typeof(RemoveScheduleMessageProcModel), typeof(RemoveScheduleMessageProc), "Id", ReuseParameterSetName = true, ForceParameterSetName = true)]

        [HttpDelete("{id}/Messages/{messageId}")]

        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Remove(uint id, uint messageId)
        { }
        #endregion
    }
}
