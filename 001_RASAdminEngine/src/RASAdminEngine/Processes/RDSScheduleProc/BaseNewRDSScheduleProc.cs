/*
 * Defines the shared input for creating an RDS schedule and copies it onto the new schedule
 * object. Validate checks the legacy TargetServer and TargetGroup parameters against TargetType.
 * UpdateObject fills the target object's fields, turning a legacy Message into a single schedule
 * message and a legacy target object into a one-item TargetIds list. The derived disable and
 * reboot models extend both methods and call these base versions.
 */
using System;
using System.Collections.Generic;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using AliasAttribute = System.Management.Automation.AliasAttribute;

using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class BaseNewRDSScheduleProcModel<T> : BaseInputModel<T> where T : RDSSchedItem
    {
        [Parameter(Mandatory = true)]
        [ValidateLength(1, 255)]
        public string Name { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange((uint)1, (uint)UInt32.MaxValue)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Description { get; set; }

        /// <summary>
        /// Each legacy target parameter has its own parameter set, so only one of TargetServer,
        /// TargetGroup and TargetIds can be given; TargetIds is the default set.
        /// </summary>
        [Obsolete("Use '-TargetIds' instead.")]
        [Parameter(Mandatory = true, ParameterSetName = "TargetServer")]
        [ValidateNotNull]
        public RDS TargetServer { get; set; }

        [Obsolete("Use '-TargetIds' instead.")]
        [Parameter(Mandatory = true, ParameterSetName = "TargetGroup")]
        [ValidateNotNull]
        public RDSGroup TargetGroup { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "TargetIds")]
        [ValidateNotNull]
        public List<uint> TargetIds { get; set; }

        [Parameter(Mandatory = true)]
        [Alias("Start")]
        public DateTime StartDateTime { get; set; }

        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; } = true;

        [Parameter(Mandatory = false)]
        public RepeatType Repeat { get; set; } = RepeatType.EveryWeek;

        [Parameter(Mandatory = false)]
        public RepeatSpecificDays SpecificDays { get; set; } = RepeatSpecificDays.Never;

        [Obsolete("Use 'Add-RDSScheduleMessage' command instead.")]
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string MessageTitle { get; set; }
        [Obsolete("Use 'Add-RDSScheduleMessage' command instead.")]
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Message { get; set; }
        /// <summary>
        /// Minutes before the start, from 1 to 43200 (30 days). It is used only when Message is
        /// given.
        /// </summary>
        [Obsolete("Use 'Add-RDSScheduleMessage' command instead.")]
        [Parameter(Mandatory = false)]
        [ValidateRange((uint)1, (uint)43200)]
        public uint SendMsgBeforeMins { get; set; } = 15;

        [Parameter(Mandatory = true)]
        public SchedTargetType TargetType { get; set; }

        public override string DefaultParameterSetName()
        {
            return "TargetIds";
        }
        public override bool UpdateObject(T model)
        {
            model.Enabled = Enabled;
            if (!string.IsNullOrEmpty(Description))
                model.Description = Description;
            // The list reference from the input is stored as is. In the legacy sets it is null
            // until it is replaced below.
            model.TargetIds = TargetIds;
            model.StartDateTime = StartDateTime;
            model.Repeat = Repeat;
            model.SpecificDays = SpecificDays;
            if (!string.IsNullOrEmpty(Message))
            {
                RDSSchedMsg newMsg = new RDSSchedMsg();
                {
                    newMsg.Id = 1;
                    newMsg.Enabled = true;
                    // A missing title is stored as an empty string rather than null.
                    newMsg.MessageTitle = (string.IsNullOrEmpty(MessageTitle) ? "" : MessageTitle);
                    newMsg.Message = Message;
                    // Stored in seconds, so the default 15 minutes becomes 900.
                    newMsg.SendMsgSecs = SendMsgBeforeMins * 60;
                    newMsg.SendMsgWhen = SendMsgWhen.Before;
                }

                model.Messages = new List<RDSSchedMsg>() {newMsg};
            }
            model.TargetType = TargetType;
            // ServerGroup is true for every TargetType other than Server.
            model.ServerGroup = (TargetType == SchedTargetType.Server ? false : true);

            // A legacy target object wins over TargetIds, but only when it matches TargetType. For
            // example, TargetType Server with -TargetGroup would leave TargetIds null, but
            // Validate rejects that combination first.
            if (TargetType == SchedTargetType.ServerGroup && TargetGroup != null)
            {
                model.TargetIds = new List<uint>(){TargetGroup.Id};
            }else if(TargetType == SchedTargetType.Server && TargetServer != null)
            {
                model.TargetIds = new List<uint>() { TargetServer.Id };
            }

            return true;
        }
        /// <summary>
        /// Checks run only when a legacy target parameter was bound, and the object matching
        /// TargetType must then be present. For example, TargetType ServerGroup with -TargetServer
        /// throws.
        /// </summary>
        public override bool Validate()
        {
            if (BoundParameters.Contains("TargetGroup") || BoundParameters.Contains("TargetServer"))
            {
                if (TargetType == SchedTargetType.ServerGroup && TargetGroup == null)
                {
                    throw new RASOperationException("TargetGroup is required when creating a schedule job for Server Group.", RASErrorCategory.InvalidOperation);
                }
                else if (TargetType == SchedTargetType.Server && TargetServer == null)
                {
                    throw new RASOperationException("TargetServer is required when creating a schedule job for Server.", RASErrorCategory.InvalidOperation);
                }
            }
            return true;
        }
    }
}
