/*
 * Adds, lists, removes and edits the messages held in a schedule's Options.Messages list. The Add,
 * Remove and Set models each override UpdateObject. Each first runs base.UpdateObject, stops with
 * false if that fails, and then edits the message list on the schedule object it was given. Their
 * processes only bind the model to BaseSetScheduleMessageProc. Add and Set share the same rules. A
 * message sent "After" needs a Reboot action and drain mode enabled, and no two messages may share
 * both SendMsgSecs and SendMsgWhen. Get loads the schedule through its base process and returns
 * either the whole list or one message by id.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;
using System.Collections.Generic;
using System.Linq;

namespace RASAdminEngine.Processes.ScheduleProc.MessagesProc
{
	#region AddScheduleMessageProcModel

	public class AddScheduleMessageProcModel : BaseSetScheduleMessageProcModel
    {
        /// <summary>
        /// Mandatory in both of the inherited selector sets, "Name" and "Id", so every add carries
        /// a title.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Name")]
		[Parameter(Mandatory = true, ParameterSetName = "Id")]
		[ValidateLength()]
        public string MessageTitle
        {
            get;
            set;
        }

        [Parameter(Mandatory = true)]
        [ValidateLength()]
        public string Message
        {
            get;
            set;
        }

		/// <summary>
		/// Defaults apply when a parameter is omitted: enabled, 900 seconds, sent Before.
		/// </summary>
		[Parameter(Mandatory = false)]
		public bool Enabled { get; set; } = true;

		/// <summary>
		/// The range is 60 to 2592000 seconds, which is one minute up to thirty days (30 × 86400).
		/// </summary>
		[Parameter(Mandatory = false)]
		[ValidateRange(60, 2592000)]
		public uint SendMsgSecs { get; set; } = 900;
		
		[Parameter(Mandatory = false)]
		public SendMsgWhen SendMsgWhen { get; set; } = SendMsgWhen.Before;

		public override bool UpdateObject(RASAdminEngine.Core.OutputModels.Schedule.Schedule model)
        {
            if (model == null)
                return false;

            if (!base.UpdateObject(model))
                return false;

            // An After message is allowed only on Reboot schedules; for example, a shutdown
            // schedule with SendMsgWhen After throws here.
            if (model.Action != ScheduleActionType.Reboot && SendMsgWhen == SendMsgWhen.After)
			{
				throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_ADD_A_MESSAGE);
			}

            // A null EnableDrainMode counts as false, so After also requires drain mode to be set
            // on explicitly.
            if (!model.Options.EnableDrainMode.GetValueOrDefault() && SendMsgWhen == SendMsgWhen.After)
			{
				throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ENABLE_DRAINMODE);
            }

            // Id 1 is provisional and is replaced just below whenever the list already has
            // entries.
            ScheduleMessage newMsg = new ScheduleMessage() 
            { 
                Id = 1, 
                Enabled = Enabled,
                MessageTitle = MessageTitle,
                Message = Message, 
                SendMsgSecs = SendMsgSecs,
                SendMsgWhen = SendMsgWhen,
            };

			// Timing identifies a message. An existing 900/Before blocks a new 900/Before, but
			// 900/After or 600/Before are accepted.
			ScheduleMessage duplicate = model.Options.Messages.Where(sm => sm.SendMsgSecs == SendMsgSecs && sm.SendMsgWhen == SendMsgWhen).FirstOrDefault();
            if (duplicate != null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_MESSAGE_ALREADY_EXISTS);
            }

            // The new id is one past the current maximum. For example, ids {1, 4} give 5, and an
            // empty list keeps 1.
            if (model.Options.Messages.Count != 0)
                newMsg.Id = model.Options.Messages.Max(sm => sm.Id) + 1;

			// Appends to the list on the schedule object itself; persisting the schedule is left
			// to the calling process.
			model.Options.Messages.Add(newMsg);
			return true;
		}
    }

	#endregion


	#region AddScheduleMessageProc
	[SignalRCommand("Add", "ScheduleMessage", typeof(AddScheduleMessageProc), typeof(AddScheduleMessageProcModel), APIVersion.v5)]
	public class AddScheduleMessageProc : BaseSetScheduleMessageProc<AddScheduleMessageProcModel>
    {
        public AddScheduleMessageProc(Context context) : base(context) { }
    }

	#endregion


	#region GetScheduleMessageProcModel

	/// <summary>
	/// A MessageId of 0, which is also the default, means "return all messages".
	/// </summary>
	public class GetScheduleMessageProcModel : BaseGetScheduleProcModel
    {
		[Parameter(Mandatory = false)]
		[ValidateRange()]
		public uint MessageId
		{
			get;
			set;
        }
    }
	#endregion

	#region GetScheduleMessageProc
	[SignalRCommand("Get", "ScheduleMessage", typeof(GetScheduleMessageProc), typeof(GetScheduleMessageProcModel), APIVersion.v5)]
	public class GetScheduleMessageProc : BaseGetScheduleProc<GetScheduleMessageProcModel>
	{
		public GetScheduleMessageProc(Context context) : base(context) { }

        /// <summary>
        /// Sets the table from the requested object type before the base lookup runs, so the
        /// schedule is read from the matching table.
        /// </summary>
        protected override void PreProcess()
        {
            m_TableId = (RASObject)InputModel.ObjType;
        }

        protected override object BeginProcess()
        {
			// A missing schedule, or one whose TargetType differs from a requested TargetType,
			// yields null instead of an error.
			Schedule sched = (Schedule)base.BeginProcess();
			if (sched == null || (InputModel.TargetType != null && sched.TargetType != InputModel.TargetType.Value))
                return null;

			// A null list, as opposed to an empty one, marks a schedule kind without messages; the
			// error reports its object type, target type and action.
			List<ScheduleMessage> msgs = sched.Options.Messages;
			if (msgs == null)
				throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_RETRIEVE_SCHEDULE_MESSAGE_NOT_SUPPORTED, sched.ObjType, sched.TargetType, sched.Action);

			if (InputModel.MessageId == 0)
				return msgs;

			// An unknown id throws not-found rather than returning null, unlike the schedule-level
			// miss above.
			ScheduleMessage msg = msgs.Where(sm => sm.Id == InputModel.MessageId).FirstOrDefault();
            if (msg != null)
                return msg;

            throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_CANNOT_FIND_MESSAGE, InputModel.MessageId);
        }
    }
	#endregion

	#region RemoveScheduleMessageProcModel

	public class RemoveScheduleMessageProcModel : BaseSetScheduleMessageProcModel
	{
		[Parameter(Mandatory = true, ParameterSetName = "Name")]
		[Parameter(Mandatory = true, ParameterSetName = "Id")]
		[ValidateRange()]
		public uint MessageId
		{
			get;
			set;
		}

		public override bool UpdateObject(RASAdminEngine.Core.OutputModels.Schedule.Schedule model)
		{
			if (model == null)
				return false;

			if (!base.UpdateObject(model))
				return false;

			// Removes the first message with that id and throws not-found if none matches.
			ScheduleMessage scmsg = model.Options.Messages.Where(sm => sm.Id == MessageId).FirstOrDefault();
			if (scmsg == null)
				throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_CANNOT_FIND_MESSAGE_WITH_ID, MessageId);

			model.Options.Messages.Remove(scmsg);
			return true;
		}
	}

	#endregion


	#region RemoveScheduleMessageProc
	[SignalRCommand("Remove", "ScheduleMessage", typeof(RemoveScheduleMessageProc), typeof(RemoveScheduleMessageProcModel), APIVersion.v5)]
	public class RemoveScheduleMessageProc : BaseSetScheduleMessageProc<RemoveScheduleMessageProcModel>
	{
		public RemoveScheduleMessageProc(Context context) : base(context) { }
	}

	#endregion

	#region SetScheduleMessageProcModel

	/// <summary>
	/// Every editable field is nullable or checked for empty, so only supplied values change the
	/// message.
	/// </summary>
	public class SetScheduleMessageProcModel : BaseSetScheduleMessageProcModel
	{
		[Parameter(Mandatory = true, ParameterSetName = "Name")]
		[Parameter(Mandatory = true, ParameterSetName = "Id")]
		[ValidateRange()]
		[RASOptions(HiddenInREST = true)]
		public uint MessageId
		{
			get;
			set;
		}

		[Parameter(Mandatory = false)]
		public bool? Enabled { get; set; }

		[Parameter(Mandatory = false)]
		[ValidateLength]
		public string MessageTitle
		{
			get;
			set;
		}

		[Parameter(Mandatory = false)]
		[ValidateLength()]
		public string Message
		{
			get;
			set;
		}

		[Parameter(Mandatory = false)]
		[ValidateRange(60, 2592000)]
		public uint? SendMsgSecs { get; set; }
		
		[Parameter(Mandatory = false)]
		public SendMsgWhen? SendMsgWhen { get; set; }

		public override bool UpdateObject(RASAdminEngine.Core.OutputModels.Schedule.Schedule model)
		{
			if (model == null)
				return false;

			if (!base.UpdateObject(model))
				return false;

			// SingleOrDefault throws InvalidOperationException if two messages share the id, which
			// would break the unique-id rule kept by Add.
			ScheduleMessage schedMsg = model.Options.Messages.SingleOrDefault(sm => sm.Id == MessageId);
			if (schedMsg == null)
				throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_CANNOT_FIND_MESSAGE_WITH_ID, MessageId);

			// These checks look only at a supplied SendMsgWhen; an edit that leaves it out skips
			// both checks.
			if (model.Action != ScheduleActionType.Reboot && SendMsgWhen.HasValue && SendMsgWhen.Value == RASAdminEngine.Core.OutputModels.Schedule.SendMsgWhen.After)
			{
				throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_SET_A_MESSAGE);
			}

			if (!model.Options.EnableDrainMode.GetValueOrDefault() && SendMsgWhen.HasValue && SendMsgWhen.Value == RASAdminEngine.Core.OutputModels.Schedule.SendMsgWhen.After)
			{
				throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ENABLE_DRAINMODE);
			}

			// An empty or null title or body is ignored, so neither can be cleared to an empty
			// string through this path.
			schedMsg.Enabled = Enabled.GetValueOrDefault(schedMsg.Enabled);
			if (!string.IsNullOrEmpty(MessageTitle))
				schedMsg.MessageTitle = MessageTitle;
			if (!string.IsNullOrEmpty(Message))
				schedMsg.Message = Message;
			schedMsg.SendMsgSecs = SendMsgSecs.GetValueOrDefault(schedMsg.SendMsgSecs);
			schedMsg.SendMsgWhen = SendMsgWhen.GetValueOrDefault(schedMsg.SendMsgWhen);

			// The check runs after the merge on the final timing and excludes the edited message
			// itself. If it throws, schedMsg already holds the new values.
			ScheduleMessage duplicate = model.Options.Messages.FirstOrDefault(sm => sm.SendMsgSecs == schedMsg.SendMsgSecs && sm.SendMsgWhen == schedMsg.SendMsgWhen && sm.Id != MessageId);
			if (duplicate != null )
			{
				throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_MESSAGE_ALREADY_EXISTS);
			}
			return true;
		}

    }

	#endregion


	#region SetScheduleMessageProc
	[SignalRCommand("Set", "ScheduleMessage", typeof(SetScheduleMessageProc), typeof(SetScheduleMessageProcModel), APIVersion.v5)]
	public class SetScheduleMessageProc : BaseSetScheduleMessageProc<SetScheduleMessageProcModel>
	{
		public SetScheduleMessageProc(Context context) : base(context) { }
	}

	#endregion
}
