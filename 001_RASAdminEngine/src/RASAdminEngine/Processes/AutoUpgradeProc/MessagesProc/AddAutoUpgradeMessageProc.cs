/*
 * Adds a scheduled message to the auto-upgrade settings. AddAutoUpgradeMessageProcModel first runs
 * the base settings update. It then rejects a message whose timing (SendMsgSecs together with
 * SendMsgWhen) matches an existing message. Otherwise it appends the message with an Id one above
 * the current maximum, or 1 when the list is empty. The process class only binds this model to the
 * shared auto-upgrade set process.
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
    public class AddAutoUpgradeMessageProcModel : BaseSetAutoUpgradeProcModel
    {
        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The allowed range is 60 seconds up to 30 days (30*24*60*60 = 2,592,000 seconds), and the
        /// default of 900 is 15 minutes.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(60, 30 * 24 * 60 * 60)]
        public uint SendMsgSecs { get; set; } = 900;

        [Parameter(Mandatory = false)]
        public SendMsgWhen SendMsgWhen { get; set; } = SendMsgWhen.Before;

        [Parameter(Mandatory = true)]
        [ValidateLength()]
        public string MessageTitle { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength()]
        public string Message { get; set; }

        public override bool UpdateObject(AutoUpgradeSettings model)
        {
            if (model == null) return false;

            // If the base update reports false, no message is added and false is passed on.
            if (!base.UpdateObject(model)) return false;

            var sd = new ScheduleMessage { Id = 1, Enabled = Enabled, MessageTitle = MessageTitle, Message = Message, SendMsgSecs = SendMsgSecs, SendMsgWhen = SendMsgWhen };
            // A clash requires both values to match: 900 Before clashes with an existing 900
            // Before, but not with 900 After.
            var checkTs = model.Messages.Where(Sm => Sm.SendMsgSecs == SendMsgSecs && Sm.SendMsgWhen == SendMsgWhen).FirstOrDefault();
            if (checkTs != null) throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_MESSAGE_ALREADY_EXISTS);

            // The new Id is one above the current maximum. For example, Ids 1, 2 and 5 give 6, so
            // gaps left by removals are not reused; an empty list keeps the initial Id of 1.
            if (model.Messages.Count != 0)
                sd.Id = model.Messages.Max(Sm => Sm.Id) + 1;

            model.Messages.Add(sd);
            return true;
        }
    }

    [SignalRCommand("Add", "AutoUpgradeMessage", typeof(AddAutoUpgradeMessageProc), typeof(AddAutoUpgradeMessageProcModel), Core.Interfaces.APIVersion.v5)]
    public class AddAutoUpgradeMessageProc : BaseSetAutoUpgradeProc<AddAutoUpgradeMessageProcModel>
    {
        public AddAutoUpgradeMessageProc(Core.Context context) : base(context) { }
    }
}
