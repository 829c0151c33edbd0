/*
 * Describes an update to an existing schedule and applies it in UpdateObject. The schedule is
 * chosen by name and site, by id, or by piping it in, with id as the default set. The remaining
 * parameters are optional, and most are nullable so that an omitted value keeps the stored one.
 * UpdateObject runs the base update, refuses a change of target type, then merges name, flags,
 * trigger and options onto the loaded model, using one session and warning message for every
 * GetValueOrDefaultOrNull call.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ScheduleProc
{
    public class SetScheduleProcModel : BaseScheduleProcModel
    {
        #region dynamic parameters
        /// <summary>
        /// Name, SiteId, Id and InputObject read and write base fields. SetScheduleProc.PreProcess
        /// relies on this when it sets Id from a piped schedule.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set { m_Name = value; } }

        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public UInt32 SiteId { get => m_SiteId; set { m_SiteId = value; } }

        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Id, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public UInt32 Id { get => m_Id; set { m_Id = value; } }

        /// <summary>
        /// Required with both Name and Id, because the object type picks the table the schedule is
        /// read from.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Name)]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Id)]
        [RASOptions(ObjectSelector = true)]
        public ScheduleObjType ObjType { get; set; }

        [Parameter(ParameterSetName = ParameterSet.InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [ValidateNotNull]
        [RASOptions(ObjectSelector = true)]
        public new Schedule InputObject { get => (Schedule)m_InputObject; set { m_InputObject = value; } }

        /// <summary>
        /// Renames the schedule; an empty or missing value keeps the current name.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// Carries no Parameter attribute, so the cmdlet binder never sets it. It stays null unless
        /// assigned in code.
        /// </summary>
        public UInt32? Type { get; set; }

        [Parameter(Mandatory = false)]
        public DateTime? StartDateTime { get; set; }

        [Parameter(Mandatory = false)]
        public double? DurationInSecs { get; set; }

        [Parameter(Mandatory = false)]
        public RepeatType? Repeat { get; set; }

        [Parameter(Mandatory = false)]
        public RepeatSpecificDays? SpecificDays { get; set; }

        [Parameter(Mandatory = false)]
        public uint? CompleteIn { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TriggerOnlyIfSessionStateDown { get; set; }

        [Parameter(Mandatory = false)]
        public uint? PoolMembersType { get; set; }

        [Parameter(Mandatory = false)]
        public uint? PercentageMembers { get; set; }

        [Parameter(Mandatory = false)]
        public uint? MembersToStart { get; set; }

        [Parameter(Mandatory = false)]
        public uint? PowerOnAssignedPoolMembers { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableDrainMode { get; set; }

        [Parameter(Mandatory = false)]
        public uint? ForceServerRebootAfter { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnforceScheduleInactiveHost { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OnDisable { get; set; }
        #endregion

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Id;
        }

        /// <summary>
        /// Returns false only when the base update fails; a target-type change throws instead.
        /// </summary>
        public override bool UpdateObject(Schedule model)
        {
            if (!base.UpdateObject(model))
                return false;

            var session = ParentProcess.GetSession();
            var warning = model.GetWarningMsg();

            // A null TargetType means not specified and passes. Any other value must equal the
            // stored one, so the target type cannot be changed through this command.
            if (TargetType != null && TargetType != model.TargetType)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_SCHEDULE_SCHEDULE_TYPE_MISMATCH);

            if (!String.IsNullOrEmpty(NewName))
                model.Name = this.NewName;

            // A null Enabled keeps the stored value. For example, Enabled = null with a stored
            // true leaves it true, while Enabled = false sets it to false.
            model.Enabled = Enabled.GetValueOrDefault (model.Enabled);

            // Unlike NewName, only null is ignored here, so passing an empty string clears the
            // description.
            if (Description != null)
                model.Description = this.Description;
            model.Type = Extensions.GetValueOrDefaultOrNull(model.Type, Type, session, warning, nameof (Type));

            // Trigger values use the same rule: a supplied value replaces the stored one, and a
            // null keeps it.
            model.Trigger.StartDateTime = StartDateTime.GetValueOrDefault (model.Trigger.StartDateTime);
            // The helper receives the supplied value, the stored value, the session, the warning
            // message and the parameter name. Its result becomes the stored value.
            model.Trigger.DurationInSecs = Extensions.GetValueOrDefaultOrNull(DurationInSecs, model.Trigger.DurationInSecs, session, warning, nameof (DurationInSecs));
            model.Trigger.Repeat = Repeat.GetValueOrDefault (model.Trigger.Repeat);
            model.Trigger.SpecificDays = SpecificDays.GetValueOrDefault (model.Trigger.SpecificDays);
            model.Trigger.CompleteIn = Extensions.GetValueOrDefaultOrNull(CompleteIn, model.Trigger.CompleteIn, session, warning, nameof(CompleteIn));
            model.Trigger.TriggerOnlyIfSessionStateDown = Extensions.GetValueOrDefaultOrNull(TriggerOnlyIfSessionStateDown, model.Trigger.TriggerOnlyIfSessionStateDown, session, warning, nameof (TriggerOnlyIfSessionStateDown));

            // The options follow the same helper pattern as the trigger values above.
            model.Options.PoolMembersType = Extensions.GetValueOrDefaultOrNull(PoolMembersType, model.Options.PoolMembersType, session, warning, nameof (PoolMembersType));
            model.Options.PercentageMembers = Extensions.GetValueOrDefaultOrNull(PercentageMembers, model.Options.PercentageMembers, session, warning, nameof (PercentageMembers));
            model.Options.MembersToStart = Extensions.GetValueOrDefaultOrNull(MembersToStart, model.Options.MembersToStart, session, warning, nameof (MembersToStart));
            model.Options.PowerOnAssignedPoolMembers = Extensions.GetValueOrDefaultOrNull(PowerOnAssignedPoolMembers, model.Options.PowerOnAssignedPoolMembers, session, warning, nameof (PowerOnAssignedPoolMembers));
            model.Options.EnableDrainMode = Extensions.GetValueOrDefaultOrNull(EnableDrainMode, model.Options.EnableDrainMode, session, warning, nameof (EnableDrainMode));
            model.Options.ForceServerRebootAfter = Extensions.GetValueOrDefaultOrNull(ForceServerRebootAfter, model.Options.ForceServerRebootAfter, session, warning, nameof (ForceServerRebootAfter));
            model.Options.EnforceScheduleInactiveHost = Extensions.GetValueOrDefaultOrNull(EnforceScheduleInactiveHost, model.Options.EnforceScheduleInactiveHost, session, warning, nameof (EnforceScheduleInactiveHost));

            model.Options.OnDisable = Extensions.GetValueOrDefaultOrNull(OnDisable, model.Options.OnDisable, session, warning, nameof (OnDisable));
            
            return true;
        }
    }
}
