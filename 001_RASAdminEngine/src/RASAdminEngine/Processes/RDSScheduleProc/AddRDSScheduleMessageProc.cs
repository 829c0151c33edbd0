/*
 * Defines the input for adding one message to an RDS schedule and the rule that applies it to the
 * fetched schedule item. The base model supplies the ways of selecting the schedule. UpdateObject
 * rejects an After message on a schedule whose Action is not Reboot. It then builds the message
 * and refuses it if any existing message already has the same SendMsgSecs and SendMsgWhen pair.
 * Otherwise it gives the message an Id one above the largest existing Id and appends it.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class AddRDSScheduleMessageProcModel : BaseRDSScheduleMessageWithObjProcModel
    {
        /// <summary>
        /// Thirty days in seconds: 30 × 24 × 60 × 60 = 2,592,000, the upper bound that
        /// ValidateRange puts on SendMsgSecs.
        /// </summary>
        private const uint MAX_SEND_MSG_SECONDS = 30 * 24 * 60 * 60;

        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; } = true;

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string MessageTitle { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength(1, 255)]
        public string Message { get; set; }

        /// <summary>
        /// Defaults to 900 seconds, which is 15 minutes.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, MAX_SEND_MSG_SECONDS)]
        public uint SendMsgSecs { get; set; } = 900;

        [Parameter(Mandatory = false)]
        public SendMsgWhen SendMsgWhen { get; set; } = SendMsgWhen.Before;

        public override bool UpdateObject(RDSSchedItem model)
        {
            if (model.Action != ActionType.Reboot && SendMsgWhen == SendMsgWhen.After)
                throw new RASOperationException("Cannot add a Message that is not" +
                    " of type Reboot and having a SendMsgWhen set to After.",
                    RASErrorCategory.InvalidOperation);

            RDSSchedMsg messageToAdd = new RDSSchedMsg() {
                Id = 1,
                Enabled = Enabled,
                MessageTitle = MessageTitle,
                Message = Message,
                SendMsgSecs = SendMsgSecs,
                SendMsgWhen = SendMsgWhen
            };

            if (model.Messages != null)
            {
                foreach (RDSSchedMsg msg in model.Messages)
                {
                    // The duplicate check throws before anything is added, so the message list is
                    // left as it was.
                    if (messageToAdd.SendMsgSecs == msg.SendMsgSecs && messageToAdd.SendMsgWhen == msg.SendMsgWhen)
                        throw new RASOperationException("A message with the same SendMsgSecs and SendMsgWhen values" +
                            " already exists. The SendMsgSecs in conjuction with SendMsgWhen needs to be unique.",
                            RASErrorCategory.InvalidOperation);

                    // Keeps the candidate Id above every Id seen so far. For existing Ids 1, 4, 2
                    // it goes from 1 to 2, then to 5, then stays 5.
                    messageToAdd.Id = msg.Id >= messageToAdd.Id ? msg.Id + 1 : messageToAdd.Id;
                }
                model.Messages.Add(messageToAdd);
            }
            else
            {
                // A schedule with no message list gets a new list holding only this message, which
                // keeps Id 1.
                model.Messages = new List<RDSSchedMsg> { messageToAdd };
            }


            return true;
        }
    }
}
