/*
 * Holds the input for creating a schedule and copies it onto a new Schedule in UpdateObject. The
 * base update runs first, then the mandatory action and target type, then optional fields, then
 * one initial target chosen by which identifier is non-zero, and finally the trigger and option
 * values. The session and the schedule's warning message are read once and passed to every
 * GetValueOrDefaultOrNull call, together with the parameter's name. UpdateObject returns false
 * when no usable target is supplied.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ScheduleProc
{
    public class NewScheduleProcModel : ListObjInputModel<Schedule>
    {
        /// <summary>
        /// m_Install is cleared for every new-schedule request.
        /// </summary>
        public NewScheduleProcModel()
        {
            m_Install = false;
        }

        /// <summary>
        /// Defaults to the local time at the moment this model is constructed, so an omitted start
        /// means the schedule starts from creation time.
        /// </summary>
        [Parameter(Mandatory = false)]
        public DateTime StartDateTime { get; set; } = DateTime.Now;

        /// <summary>
        /// When omitted, the trigger repeats weekly.
        /// </summary>
        [Parameter(Mandatory = false)]
        public RepeatType Repeat { get; set; } = RepeatType.EveryWeek;

        #region Dynamic parameters
        /// <summary>
        /// Position 0 lets the name be passed without its parameter name. The value lives in the
        /// base field m_Name.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateLength]
        public string Name { get => m_Name; set { m_Name = value; } }

        [Parameter(Mandatory = false, Position = 1)]
        [ValidateRange]
        public uint SiteId { get => m_SiteId; set { m_SiteId = value; } }

        /// <summary>
        /// The chosen object type also decides the table that NewScheduleProc.PreProcess points the
        /// create process at.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public ScheduleObjType ObjType { get; set; }

        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public ScheduleActionType Action { get; set; }

        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public ScheduleTargetType TargetType { get; set; }

        
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        public UInt32? Type { get; set; }

        /// <summary>
        /// Three parameter sets pick the target: "TargetID" takes a numeric target,
        /// "TargetHost-NonAzure" takes PoolId, GUID and GuestName, and "TargetHost-Azure" takes
        /// PoolId and HostAzureID. UpdateObject tells them apart only by whether TargetID or PoolId
        /// is non-zero.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "TargetID")]
        [ValidateRange]
        public UInt32 TargetID { get; set; }
        [Parameter(Mandatory = true, ParameterSetName = "TargetHost-NonAzure")]
        [Parameter(Mandatory = true, ParameterSetName = "TargetHost-Azure")]
        [ValidateRange]
        public UInt32 PoolId { get; set; }
        [Parameter(Mandatory = true, ParameterSetName = "TargetHost-NonAzure")]
        public string GUID { get; set; }
        [Parameter(Mandatory = true, ParameterSetName = "TargetHost-NonAzure")]
        public string GuestName { get; set; }
        [Parameter(Mandatory = true, ParameterSetName = "TargetHost-Azure")]
        public string HostAzureID { get; set; }

        /// <summary>
        /// The accepted range is 900 to 2,592,000 seconds, that is 15 minutes to 30 days.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(900, 2592000)]
        public double? DurationInSecs { get; set; }

        [Parameter(Mandatory = false)]
        public RepeatSpecificDays SpecificDays { get; set; }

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
            return ParameterSet.Name;
        }
        /// <summary>
        /// Fills a freshly created Schedule. It returns false when the base update fails or no
        /// target can be added, and true otherwise.
        /// </summary>
        public override bool UpdateObject(Schedule model)
        {
            if (!base.UpdateObject(model))
                return false;

            // Mandatory Parameters
            model.Action = Action;
            model.TargetType = TargetType;
            // UpdateNulls runs after Action and TargetType have been copied, so it sees the
            // requested values.
            model.UpdateNulls();

            if (Enabled.HasValue)
                model.Enabled = Enabled.Value;

            // An empty description counts as not given, so the model keeps the description it
            // already had.
            if (!String.IsNullOrEmpty(Description))
                model.Description = Description;

            if (Type.HasValue)
                model.Type = Type.Value;

            // TargetID takes precedence when both identifiers are set. For example, TargetID 5
            // with PoolId 3 adds only 5 to TargetIDs. A list that is null on the model also skips
            // its branch.
            if (model.TargetIDs != null && TargetID != 0)
            {
                model.TargetIDs.Add(TargetID);
            }
            else if(model.TargetNativeHosts != null && PoolId != 0)
            {
                // Host strings are copied as given and may be null, since the Azure and non-Azure
                // parameter sets fill different fields.
                TargetNativeHost targetNativeHost = new TargetNativeHost()
                {
                    PoolId = PoolId,
                    GUID = GUID,
                    GuestName = GuestName,
                    HostAzureID = HostAzureID,
                };
                model.TargetNativeHosts.Add(targetNativeHost);
            }
            else
            {
                // Reached when TargetID and PoolId are both 0, or when the list for the given
                // identifier is null. UpdateObject then reports failure.
                return false;
            }

            // Fetched once here and shared by every optional-value call below.
            var session = ParentProcess.GetSession();
            var warning = model.GetWarningMsg();

            // Optional Parameters
            model.Trigger.StartDateTime = StartDateTime;
            // Each nullable parameter is passed with the model's current value, the session, the
            // warning message and its own name. The result replaces the model's value.
            model.Trigger.DurationInSecs = Extensions.GetValueOrDefaultOrNull(DurationInSecs, model.Trigger.DurationInSecs, session, warning, nameof (DurationInSecs));
            model.Trigger.Repeat = Repeat;
            model.Trigger.SpecificDays = SpecificDays;
            model.Trigger.CompleteIn = Extensions.GetValueOrDefaultOrNull(CompleteIn, model.Trigger.CompleteIn, session, warning, nameof(CompleteIn));
            model.Trigger.TriggerOnlyIfSessionStateDown = Extensions.GetValueOrDefaultOrNull(TriggerOnlyIfSessionStateDown, model.Trigger.TriggerOnlyIfSessionStateDown, session, warning, nameof (TriggerOnlyIfSessionStateDown));

            // The pool-member, drain, reboot and disable options follow the same pattern as the
            // trigger values above.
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
