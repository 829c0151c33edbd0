/*
 * Base controller for the auto-upgrade settings of one object and the messages attached to them,
 * all addressed under a relative {id}/AutoUpgrade route. Action bodies are empty, and each action
 * is declared through RASOperation with the "Id" parameter set. Message actions are also grouped
 * under "Messages" by RASGroupOperation. Being abstract, without a Route attribute and hidden from
 * the API description, the class takes effect only beneath the route of a deriving controller.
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
    public abstract class AutoUpgradeObjController : RASBaseController
    {
        public AutoUpgradeObjController(WebAdminService.API.REST.Core.Interfaces.IHeaderService headerService)
            : base(headerService)
        {
        }

        #region Auto Upgrade

        #region Get Auto Upgrade
        /// <summary>
        /// Get does not set ForceParameterSetName or ReuseParameterSetName in its RASOperation,
        /// while every other action in this class sets both to true.
        /// </summary>
        [HttpGet("{id}/AutoUpgrade")]
        [ProducesResponseType(200, Type = typeof(AutoUpgradeSettings))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAutoUpgradeProcModel), typeof(GetAutoUpgradeProc), "Id")]
        public void Get(uint id)
        {
        }
        #endregion

        #region Update Auto Upgrade
        /// <summary>
        /// Update names only SetAutoUpgradeProc and takes the settings from the [InputModel] body,
        /// with id from the route; 204 is documented on success.
        /// </summary>
        [HttpPut("{id}/AutoUpgrade")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetAutoUpgradeProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void Update([InputModel] SetAutoUpgradeProcModel procModel, uint id)
        {
        }
        #endregion

        #region Auto Upgrade Message 

        #region Get Auto Upgrade Message
        /// <summary>
        /// Listing returns a ScheduleMessage array and shares its model and process with GetMessage
        /// below. GetMessage adds a messageId route segment and documents a single ScheduleMessage.
        /// </summary>
        [HttpGet("{id}/AutoUpgrade/Messages")]
        [ProducesResponseType(200, Type = typeof(ScheduleMessage[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(MessagesProc.GetAutoUpgradeMessageProcModel), typeof(MessagesProc.GetAutoUpgradeMessageProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Messages")]
        public void ListMessages(uint id)
        {

        }

        [HttpGet("{id}/AutoUpgrade/Messages/{messageId}")]
        [ProducesResponseType(200, Type = typeof(ScheduleMessage))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(MessagesProc.GetAutoUpgradeMessageProcModel), typeof(MessagesProc.GetAutoUpgradeMessageProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Messages")]
        public void GetMessage(uint id, uint messageId)
        {
        }

        #endregion

        #region Create Auto Upgrade Message
        /// <summary>
        /// Creation takes the message from the [InputModel] body and documents 201 without a
        /// response type.
        /// </summary>
        [HttpPost("{id}/AutoUpgrade/Messages")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(MessagesProc.AddAutoUpgradeMessageProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Messages")]
        public void CreateMessage([InputModel] MessagesProc.AddAutoUpgradeMessageProcModel procModel, uint id)
        {
        }

        #endregion

        #region Update Auto Upgrade Message
        /// <summary>
        /// Update binds two route values, id and messageId, alongside the body model.
        /// </summary>
        [HttpPut("{id}/AutoUpgrade/Messages/{messageId}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(MessagesProc.SetAutoUpgradeMessageProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Messages")]
        public void UpdateMessage([InputModel] MessagesProc.SetAutoUpgradeMessageProcModel procModel, uint id, uint messageId)
        {
        }

        #endregion

        #region Remove Auto Upgrade Message
        /// <summary>
        /// Removal names a model type in RASOperation and has no body parameter, so id and
        /// messageId are its only inputs.
        /// </summary>
        [HttpDelete("{id}/AutoUpgrade/Messages/{messageId}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(MessagesProc.RemoveAutoUpgradeMessageProcModel), typeof(MessagesProc.RemoveAutoUpgradeMessageProc), "Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Messages")]
        public void RemoveMessage(uint id, uint messageId)
        {
        }
        #endregion
        #endregion
        #endregion
    }
}
