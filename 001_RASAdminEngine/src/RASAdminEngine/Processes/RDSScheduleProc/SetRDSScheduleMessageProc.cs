/*
 * Edits one existing message of an RDS schedule in place. Validate requires at least one field to
 * change. UpdateObject finds the message by Id and rejects a newly supplied After timing on a
 * schedule that is not Reboot. It then applies only the supplied fields. Finally it checks the
 * resulting SendMsgSecs and SendMsgWhen pair against every other message before storing the
 * message back at its index. The nullable parameters let an unset value mean "keep the current
 * value".
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class SetRDSScheduleMessageProcModel : BaseRDSScheduleMessageWithObjProcModel
    {
        /// <summary>
        /// Thirty days in seconds, 2,592,000, the same bound used when adding a message.
        /// </summary>
        private const uint MAX_SEND_MSG_SECONDS = 30 * 24 * 60 * 60;

        [Parameter(Mandatory = true)]
        [ValidateRange(1, uint.MaxValue)]
        public uint Id { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string MessageTitle { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Message { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, MAX_SEND_MSG_SECONDS)]
        public uint? SendMsgSecs { get; set; }

        [Parameter(Mandatory = false)]
        public SendMsgWhen? SendMsgWhen { get; set; }

        public override bool UpdateObject(RDSSchedItem model)
        {
            RDSSchedMsg messageToUpdate = null;
            // Kept outside the loop so that the later duplicate scan can skip the edited message
            // by its position.
            int messageIndex = 0;
            RDSSchedMsg msg;
            for (; messageIndex < model.Messages.Count; messageIndex++)
            {
                msg = model.Messages[messageIndex];
                if (Id == msg.Id)
                {
                    messageToUpdate = msg;
                    break;
                }
            }

            // Also reached when the message list is empty.
            if (messageToUpdate == null)
                throw new RASOperationException("Cannot find Message with ID:" + Id + ".",
                    RASErrorCategory.InvalidOperation);

            // Only an After value supplied in this call is rejected. An existing After value that
            // is left unchanged passes.
            if (model.Action != ActionType.Reboot &&
                SendMsgWhen.HasValue &&
                SendMsgWhen.Value == Core.OutputModels.SendMsgWhen.After)
                throw new RASOperationException("Cannot add a Message that is not" +
                    " of type Reboot and having a SendMsgWhen set to After.",
                    RASErrorCategory.InvalidOperation);

            // Each GetValueOrDefault falls back to the message's current value, so unbound
            // parameters leave that field as it was.
            messageToUpdate.Enabled = Enabled.GetValueOrDefault(messageToUpdate.Enabled);
            // Title and text change only when a non-empty string is given, and ValidateLength
            // already rejects empty strings when they are bound.
            if (!string.IsNullOrEmpty(MessageTitle))
                messageToUpdate.MessageTitle = MessageTitle;
            if (!string.IsNullOrEmpty(Message))
                messageToUpdate.Message = Message;
            messageToUpdate.SendMsgSecs = SendMsgSecs.GetValueOrDefault(messageToUpdate.SendMsgSecs);
            messageToUpdate.SendMsgWhen = SendMsgWhen.GetValueOrDefault(messageToUpdate.SendMsgWhen);

            // Runs after the fields are applied, so it compares the new pair. For example,
            // changing SendMsgSecs from 900 to 300 throws if another message already has 300 with
            // the same SendMsgWhen.
            for (int i = 0; i < model.Messages.Count; i++)
            {
                if (i == messageIndex)
                    continue;
                RDSSchedMsg currentMessage = model.Messages[i];
                if (messageToUpdate.SendMsgSecs == currentMessage.SendMsgSecs && 
                    messageToUpdate.SendMsgWhen == currentMessage.SendMsgWhen)
                    throw new RASOperationException("A message with the same SendMsgSecs" +
                            " and SendMsgWhen values already exists. The SendMsgSecs in conjuction" +
                            " with SendMsgWhen needs to be unique.",
                            RASErrorCategory.InvalidOperation);
            }
            model.Messages[messageIndex] = messageToUpdate;

            return true;
        }

        public override bool Validate()
        {
            // A call that gives only the message Id and the schedule would change nothing, so it
            // is refused up front.
            if (!Enabled.HasValue &&
                string.IsNullOrEmpty(MessageTitle) &&
                string.IsNullOrEmpty(Message) &&
                !SendMsgSecs.HasValue &&
                !SendMsgWhen.HasValue)
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            return true;
        }
    }
}
