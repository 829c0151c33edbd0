/*
 * Edits one existing scheduled message in the auto-upgrade settings.
 * SetAutoUpgradeMessageProcModel locates the message by MessageId and overwrites only the values
 * that were supplied. It then checks the resulting timing (SendMsgSecs together with SendMsgWhen)
 * against every other message. The process class only binds this model to the shared auto-upgrade
 * set process.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.Schedule;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AutoUpgradeProc.MessagesProc
{
    public class SetAutoUpgradeMessageProcModel : BaseSetAutoUpgradeProcModel
    {
        /// <summary>
        /// Mandatory for selecting the message, but marked with the HiddenInREST option.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateRange()]
        [RASOptions(HiddenInREST = true)]
        public uint MessageId { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength()]
        public string MessageTitle { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength()]
        public string Message { get; set; }

        /// <summary>
        /// Same 60-second to 30-day range as when adding; null means the current value is kept.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(60, 30 * 24 * 60 * 60)]
        public uint? SendMsgSecs { get; set; }

        [Parameter(Mandatory = false)]
        public SendMsgWhen? SendMsgWhen { get; set; }

        public override bool UpdateObject(AutoUpgradeSettings model)
        {
            if (model == null) return false;
            if (!base.UpdateObject(model)) return false;

            // SingleOrDefault throws InvalidOperationException if two messages share this id; zero
            // matches raise ObjectNotFound on the next line.
            var schedMsg = model.Messages.Where(Sm => Sm.Id == MessageId).SingleOrDefault();
            if (schedMsg == null) throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_CANNOT_FIND_MESSAGE_WITH_ID, MessageId);

            // Null nullable values keep the current setting. Empty strings for MessageTitle and
            // Message are ignored as well, so neither can be cleared.
            schedMsg.Enabled = Enabled ?? schedMsg.Enabled;
            if (!string.IsNullOrEmpty(MessageTitle)) schedMsg.MessageTitle = MessageTitle;
            if (!string.IsNullOrEmpty(Message)) schedMsg.Message = Message;
            schedMsg.SendMsgSecs = SendMsgSecs ?? schedMsg.SendMsgSecs;
            schedMsg.SendMsgWhen = SendMsgWhen ?? schedMsg.SendMsgWhen;

            // The clash check runs after the new values are applied and excludes this message
            // itself. For example, moving message 2 to 900 Before fails if message 1 already uses
            // 900 Before, and at that point message 2's fields have already been changed in the
            // model.
            var clashingMessage = model.Messages.Where(Sm => Sm.SendMsgSecs == schedMsg.SendMsgSecs && Sm.SendMsgWhen == schedMsg.SendMsgWhen && Sm.Id != MessageId).FirstOrDefault();
            if (clashingMessage != null) throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_MESSAGE_ALREADY_EXISTS);

            return true;
        }
    }

    [SignalRCommand("Set", "AutoUpgradeMessage", typeof(SetAutoUpgradeMessageProc), typeof(SetAutoUpgradeMessageProcModel), Core.Interfaces.APIVersion.v5)]
    public class SetAutoUpgradeMessageProc : BaseSetAutoUpgradeProc<SetAutoUpgradeMessageProcModel>
    {
        public SetAutoUpgradeMessageProc(Core.Context context) : base(context) { }
    }
}
