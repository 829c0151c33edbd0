/*
 * Defines the input for changing an existing RDS schedule and applies it to the fetched schedule
 * object. Every setting is optional, either nullable or treated as absent when empty. UpdateObject
 * therefore overwrites only fields the caller supplied and keeps current values otherwise, and
 * Validate demands at least one change. Legacy target and message parameters are still applied:
 * TargetIds takes precedence over the legacy target objects, and the message parameters edit the
 * first schedule message or create one.
 */
using System;
using System.Collections.Generic;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using AliasAttribute = System.Management.Automation.AliasAttribute;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class BaseSetRDSScheduleProcModel<T> : BaseInputModel<T>
        where T : RDSSchedItem
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        public string Name { get; set; }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange((uint)1, (uint)UInt32.MaxValue)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange((uint)1, (uint)UInt32.MaxValue)]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [ValidateNotNull]
        public RDSSchedItem InputObject { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string NewName { get; set; }

        /// <summary>
        /// Nullable so that an unbound parameter can be told apart from false.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("Enable")]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Description { get; set; }
        [Obsolete("Use '-TargetIds' instead.")]
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public RDS TargetServer { get; set; }
        [Obsolete("Use '-TargetIds' instead.")]
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public RDSGroup TargetGroup { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public List<uint> TargetIds { get; set; }
        [Parameter(Mandatory = false)]
        [Alias("Start")]
        public DateTime? StartDateTime { get; set; }
        [Parameter(Mandatory = false)]
        public RepeatType? Repeat { get; set; }
        [Parameter(Mandatory = false)]
        public RepeatSpecificDays? SpecificDays { get; set; }

        [Obsolete("Use 'Set-RDSScheduleMessage' command instead.")]
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string MessageTitle { get; set; }
        [Obsolete("Use 'Set-RDSScheduleMessage' command instead.")]
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Message { get; set; }
        [Obsolete("Use 'Set-RDSScheduleMessage' command instead.")]
        [Parameter(Mandatory = false)]
        [ValidateRange((uint)1, (uint)43200)]
        public uint? SendMsgBeforeMins { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(T model)
        {
            // A legacy target object of the wrong kind for the schedule's existing TargetType is
            // rejected before any field changes, for example TargetServer on a ServerGroup
            // schedule.
            if(model.TargetType == SchedTargetType.ServerGroup && TargetServer != null)
            {
                throw new RASOperationException("Cannot set TargetServer when current schedule job being updated is for Server Groups.", RASErrorCategory.InvalidOperation);
            }else if(model.TargetType == SchedTargetType.Server && TargetGroup != null)
            {
                throw new RASOperationException("Cannot set TargetGroup when current schedule job being updated is for a Server.", RASErrorCategory.InvalidOperation);
            }

            // Empty or missing strings mean no change, so a Name or Description cannot be cleared
            // here.
            if (!string.IsNullOrEmpty(NewName))
                model.Name = NewName;
            // GetValueOrDefault with the current value keeps that value when the parameter was not
            // given. StartDateTime, Repeat and SpecificDays below use the same pattern.
            model.Enabled = Enabled.GetValueOrDefault(model.Enabled);
            if (!string.IsNullOrEmpty(Description))
                model.Description = Description;
            // An empty TargetIds list counts as not given, so it cannot clear the targets. It
            // falls back to the legacy objects, and with neither the targets stay unchanged.
            if (TargetIds != null && TargetIds.Count > 0)
            {
                model.TargetIds = TargetIds;
            }
            else
            {
                //Legacy inputs from TargetGroup or TargetServer params
                if (model.TargetType == SchedTargetType.ServerGroup && TargetGroup != null)
                {
                    model.TargetIds = new List<uint>() { TargetGroup.Id };
                }
                else if (model.TargetType == SchedTargetType.Server && TargetServer != null)
                {
                    model.TargetIds = new List<uint>() { TargetServer.Id };
                }
            }            
            model.StartDateTime = StartDateTime.GetValueOrDefault(model.StartDateTime);
            model.Repeat = Repeat.GetValueOrDefault(model.Repeat);
            model.SpecificDays = SpecificDays.GetValueOrDefault(model.SpecificDays);

            // Any one of the three message parameters triggers a message edit; otherwise Messages
            // is left untouched.
            if (!string.IsNullOrEmpty(MessageTitle) || !string.IsNullOrEmpty(Message) || SendMsgBeforeMins.HasValue)
            {
                RDSSchedMsg updateMsg;
                // Only the first message is edited; any further messages are kept as they are.
                bool msgAvailable = (model.Messages != null && model.Messages.Count > 0);
                if (msgAvailable)
                {
                    updateMsg = model.Messages[0];
                }
                else
                {
                    // A new message starts enabled and is sent before the event. Its title, body
                    // and timing come only from the parameters below.
                    updateMsg = new RDSSchedMsg()
                    {
                        Enabled = true,
                        SendMsgWhen = SendMsgWhen.Before,
                    };
                }
                if (!string.IsNullOrEmpty(MessageTitle))
                    updateMsg.MessageTitle = MessageTitle;
                if (!string.IsNullOrEmpty(Message))
                    updateMsg.Message = Message;
                if (SendMsgBeforeMins.HasValue)
                    updateMsg.SendMsgSecs = SendMsgBeforeMins.GetValueOrDefault() * 60;
                // Checked after merging. Updating only MessageTitle works when an existing message
                // already has a body, but throws when the schedule has no message yet.
                if (string.IsNullOrEmpty(updateMsg.Message))
                    throw new RASOperationException("Cannot Add a Message without a Message body.", RASErrorCategory.InvalidOperation);
                // The first entry is replaced in place, or a new one-item list is stored.
                if (msgAvailable && model.Messages != null)
                    model.Messages[0] = updateMsg;
                else
                    model.Messages = new List<RDSSchedMsg>() { updateMsg };
            }
            return true;
        }

        /// <summary>
        /// Throws when not one change parameter was given. The Name, Id, SiteId or InputObject used
        /// to find the schedule do not count.
        /// </summary>
        public override bool Validate()
        {
            if (string.IsNullOrEmpty(NewName)
                && !Enabled.HasValue
                && string.IsNullOrEmpty(Description)
                && TargetServer == null && TargetGroup == null 
                && (TargetIds == null || TargetIds.Count == 0)
                && !StartDateTime.HasValue
                && !Repeat.HasValue
                && !SpecificDays.HasValue
                && string.IsNullOrEmpty(MessageTitle)
                && string.IsNullOrEmpty(Message)
                && !SendMsgBeforeMins.HasValue
                )
            {
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            }
            return true;
        }
    }
}
