/*
 * Base controller for the default auto-upgrade settings of a site and the messages attached to
 * them, addressed by relative AutoUpgrade routes that carry no object id. Every action takes
 * siteId from the query string and runs under the "Default" parameter set with
 * ForceParameterSetName and ReuseParameterSetName set to true. AutoUpgradeObjController instead
 * addresses a single object through {id} and the "Id" set. The class is abstract, has no Route
 * attribute and is hidden from the API description, so its templates take effect only beneath a
 * deriving controller's route. The MessagesProc alias lets the nested message procedure types be
 * written with a short prefix.
 */
using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.AutoUpgradeProc;
using MessagesProc = RASAdminEngine.Processes.AutoUpgradeProc.MessagesProc;
using System;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class AutoUpgradeDefObjController : RASBaseController
    {
        public AutoUpgradeDefObjController(WebAdminService.API.REST.Core.Interfaces.IHeaderService headerService)
            : base(headerService)
        {
        }

        #region Auto Upgrade Default

        #region Get Auto Upgrade Default
        /// <summary>
        /// The route has no id, so siteId from the query is this action's only bound parameter. A
        /// single AutoUpgradeSettings is documented for the 200 response.
        /// </summary>
        [HttpGet("AutoUpgrade")]
        [ProducesResponseType(200, Type = typeof(AutoUpgradeSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAutoUpgradeProcModel), typeof(GetAutoUpgradeProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void Get([BindFromQuery] uint siteId)
        {
        }
        #endregion

        #region Update Auto Upgrade Default
        /// <summary>
        /// Update names only SetAutoUpgradeProc and reads the new settings from the [InputModel]
        /// body, paired with the query siteId; 204 is documented on success.
        /// </summary>
        [HttpPut("AutoUpgrade")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetAutoUpgradeProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void Update([InputModel] SetAutoUpgradeProcModel procModel, [BindFromQuery] uint siteId)
        {
        }
        #endregion

        #region Auto Upgrade Message Default

        #region Get Auto Upgrade Messages Default
        /// <summary>
        /// This list action and GetMessage below share one model and process; GetMessage differs by
        /// its messageId route segment. RASGroupOperation groups both under "Messages", as it does
        /// every message action in this class.
        /// </summary>
        [HttpGet("AutoUpgrade/Messages")]
        [ProducesResponseType(200, Type = typeof(ScheduleMessage[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(MessagesProc.GetAutoUpgradeMessageProcModel), typeof(MessagesProc.GetAutoUpgradeMessageProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Messages")]
        public void ListMessages([BindFromQuery] uint siteId)
        {

        }

        /// <summary>
        /// Documents a single ScheduleMessage, where the list action above documents an array, and
        /// still requires siteId from the query.
        /// </summary>
        [HttpGet("AutoUpgrade/Messages/{messageId}")]
        [ProducesResponseType(200, Type = typeof(ScheduleMessage))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]

        [RASOperation(typeof(MessagesProc.GetAutoUpgradeMessageProcModel), typeof(MessagesProc.GetAutoUpgradeMessageProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Messages")]
        public void GetMessage(uint messageId, [BindFromQuery] uint siteId)
        {
        }

        #endregion

        #region Create Auto Upgrade Messages Default
        /// <summary>
        /// Creation names only AddAutoUpgradeMessageProc and takes the message from the
        /// [InputModel] body. Its 201 response is documented without a response type.
        /// </summary>
        [HttpPost("AutoUpgrade/Messages")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(MessagesProc.AddAutoUpgradeMessageProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Messages")]
        public void CreateMessage([InputModel] MessagesProc.AddAutoUpgradeMessageProcModel procModel, [BindFromQuery] uint siteId)
        {
        }

        #endregion

        #region Update Auto Upgrade Messages Default
        /// <summary>
        /// Update needs both the messageId route segment and the body model, with siteId still
        /// taken from the query.
        /// </summary>
        [HttpPut("AutoUpgrade/Messages/{messageId}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(MessagesProc.SetAutoUpgradeMessageProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Messages")]
        public void UpdateMessage([InputModel] MessagesProc.SetAutoUpgradeMessageProcModel procModel, uint messageId, [BindFromQuery] uint siteId)
        {
        }

        #endregion

        #region Remove Auto Upgrade Messages Default
        /// <summary>
        /// Removal names a model type in RASOperation and takes no body, so messageId and siteId
        /// are its only inputs.
        /// </summary>
        [HttpDelete("AutoUpgrade/Messages/{messageId}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(MessagesProc.RemoveAutoUpgradeMessageProcModel), typeof(MessagesProc.RemoveAutoUpgradeMessageProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Messages")]
        public void RemoveMessage(uint messageId, [BindFromQuery] uint siteId)
        {
        }
        #endregion
        #endregion
        #endregion
    }
}
