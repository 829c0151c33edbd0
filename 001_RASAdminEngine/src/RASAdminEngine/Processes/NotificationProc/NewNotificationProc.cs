/*
 * Creates a notification. NewNotificationProcModel takes the user's settings, checks them in
 * ValidateInputModel and copies them onto a Notification in UpdateObject. NewNotificationProc
 * passes the chosen Type to the inherited creation logic as m_Type. Validation rejects inputs that
 * bind both EnableInterval and WaitUntilRecovered, so at most one of them drives the linked pair
 * of flags in UpdateObject. The criteria check maps the notification type to a target type, and
 * that target type decides whether the targeting parameters may be given at all.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.NotificationProc
{
    public class NewNotificationProcModel : ListObjInputModel<Notification>
    {
        /// <summary>
        /// Sets the inherited m_Name to "Notif" and m_Install to false before any parameter is
        /// bound.
        /// </summary>
        public NewNotificationProcModel()
        {
            m_Name = "Notif";
            m_Install = false;
        }

        /// <summary>
        /// Mandatory, and it binds from the first positional argument. It decides the target-type
        /// rules in ValidateNotificationCriteria and becomes m_Type in BeginProcess.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0)]
        public NotificationType Type { get; set; }

        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = false)]
        [ValidateRange()]
        public uint SiteId { get => m_SiteId; set=> m_SiteId = value; }

        /// <summary>
        /// Accepts 1 to 999 and defaults to 5.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 999)]
        public uint GracePeriod { get; set; } = 5;

        [Parameter(Mandatory = false)]
        public bool EnableGracePeriod { get; set; } = true;

        [Parameter(Mandatory = false)]
        public bool SendEmail { get; set; } = true;

        /// <summary>
        /// Allows 0 to 1024 entries. UpdateObject joins them into one comma-separated string.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateCount(0, 1024)]
        [ValidateNotNullOrEmpty]
        public string[] Recipients { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        [RASOptions(HiddenInREST = true)]
        public NotificationScript ScriptObject { get; set; }

        /// <summary>
        /// The default is ProcessConstants.MaxUInt32. A value from ScriptObject replaces this in
        /// UpdateObject.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange()]
        public uint ScriptId { get; set; } = ProcessConstants.MaxUInt32;

        [Parameter(Mandatory = false)]
        [Newtonsoft.Json.JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter ExecuteScript { get; set; }

        /// <summary>
        /// Accepts 1 to 999 and defaults to 10.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 999)]
        public uint Interval { get; set; } = 10;

        [Parameter(Mandatory = false)]
        [Newtonsoft.Json.JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter EnableInterval { get; set; }

        [Parameter(Mandatory = false)]
        [Newtonsoft.Json.JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter WaitUntilRecovered { get; set; }

        /// <summary>
        /// Nullable so UpdateObject can tell "not given" apart from false and keep the model's
        /// existing value in that case.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? AllServers { get; set; }

        [Parameter(Mandatory = false)]
        public TargetType? TargetType { get; set; }

        [Parameter(Mandatory = false)]
        public List<uint> TargetIds { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint? Threshold { get; set; }

        [Parameter(Mandatory = false)]
        public ThresholdDirection? Direction { get; set; }

        /// <summary>
        /// See <see cref="BaseInputModel{Notification}.UpdateObject(BaseModel)"/>.
        /// </summary>
        public override bool UpdateObject(Notification model)
        {
            // A null model is reported as failure through the return value, not thrown.
            if (model == null)
                return false;
            // Enabled is always true, because this model has no parameter to turn it off.
            model.Enabled = true;
            model.SendEmail = SendEmail;
            model.SiteId = SiteId;
            // Only a non-empty array changes the model. For example, ["a@x", "b@y"] becomes
            // "a@x,b@y", while null or an empty array leaves the model's recipients as they were.
            if (Recipients != null && Recipients.Length > 0)
                model.Recipients = string.Join(",", Recipients);
            // A supplied script object takes priority: its Id overwrites ScriptId before the value
            // is copied to the model.
            if (ScriptObject != null)
                ScriptId = ScriptObject.Id;
            model.ScriptId = ScriptId;
            model.ExecuteScript = ExecuteScript;
            model.GracePeriod = GracePeriod;
            model.EnableGracePeriod = EnableGracePeriod;
            model.Interval = Interval;
            // Each of the two flags is copied only when bound, and it forces the other flag to its
            // opposite. For example, binding EnableInterval as false makes WaitUntilRecovered
            // true. When neither is bound, the model keeps both of its own values.
            if (BoundParameters.Contains(nameof(EnableInterval)))
            {
                // Set wait until recovered automatically if enable interval is not true
                model.EnableInterval = EnableInterval;
                model.WaitUntilRecovered = !model.EnableInterval;
            }
            if (BoundParameters.Contains(nameof(WaitUntilRecovered)))
            {
                model.WaitUntilRecovered = WaitUntilRecovered;
                model.EnableInterval = !model.WaitUntilRecovered;
            }
            // AllServers and TargetType fall back to the model's current values when they are not
            // supplied. A null TargetIds becomes an empty list, never null.
            model.AllServers = AllServers.GetValueOrDefault(model.AllServers);
            model.TargetIds = TargetIds ?? new List<uint>();
            model.TargetType = TargetType.GetValueOrDefault(model.TargetType);
            var session = ParentProcess.GetSession();
            var warningMessage = model.GetWarningMsg();
            // Threshold and Direction fall back to the model's current values. The session, the
            // model's warning message and the parameter name are passed along to
            // GetValueOrDefaultOrNull.
            model.Threshold = Threshold.GetValueOrDefaultOrNull(model.Threshold, session, warningMessage, nameof(Threshold));
            model.Direction = Direction.GetValueOrDefaultOrNull(model.Direction, session, warningMessage, nameof(Direction));

            return true;
        }

        /// <see cref="BaseInputModel.DefaultParameterSetName"/>
        public override string DefaultParameterSetName()
        {
            return ParameterSet.Name;
        }

        /// <summary>
        /// The order is fixed: the type-specific target rules run first, then the EnableInterval
        /// and WaitUntilRecovered exclusion, then base validation. Any failure throws before the
        /// base validation runs.
        /// </summary>
        public override bool ValidateInputModel()
        {
            var notificationModel = this;
            notificationModel.ValidateNotificationCriteria(notificationModel.Type);
            if (notificationModel.BoundParameters.Contains(nameof(EnableInterval)) &&
                notificationModel.BoundParameters.Contains(nameof(WaitUntilRecovered)))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_ENABLEINTERVAL_AND_WAITUNTILRECOVERED_CANNOT_BE_SET);
            return base.ValidateInputModel();
        }
        /// <summary>
        /// Maps the notification type to its target type. The AllServers, RDSHostPools and
        /// AVDHostPools kinds accept any targeting input. ForceAllAgents rejects the input if any
        /// of AllServers, TargetType or TargetIds is non-null. Any other target type throws
        /// NotImplementedException.
        /// </summary>
        internal void ValidateNotificationCriteria(NotificationType type)
        {
            TargetType targer_type = Notification.GetTargetTypeByNotificationType(type);
            
            switch (targer_type)
            {
                case Core.OutputModels.TargetType.AllServers:
                case Core.OutputModels.TargetType.RDSHostPools:
                case Core.OutputModels.TargetType.AVDHostPools:
                    {
                        break;
                    }
                case Core.OutputModels.TargetType.ForceAllAgents:
                    {
                        if (AllServers != null || TargetType != null || TargetIds != null)
                            throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ALLSERVERS_TARGETTYPE_AND_TARGETIDS_CANNOT_BE_SET, type);
                        break;
                    }
                default:
                    throw new System.NotImplementedException("Not implemented.");
            }
        }
    }

    /// <summary>
    /// The v4 event and resource commands and the v5 notification command all create through this
    /// one process and model.
    /// </summary>
    [SignalRCommand(SignalRCommandAttribute.COMMAND_NEW, SignalRCommandAttribute.COMMAND_NOTIFICATIONEVENT, typeof(NewNotificationProc), typeof(NewNotificationProcModel), APIVersion.v4)]
    [SignalRCommand(SignalRCommandAttribute.COMMAND_NEW, SignalRCommandAttribute.COMMAND_NOTIFICATIONRESOURCE, typeof(NewNotificationProc), typeof(NewNotificationProcModel), APIVersion.v4)]
    [SignalRCommand(SignalRCommandAttribute.COMMAND_NEW, SignalRCommandAttribute.COMMAND_NOTIFICATION, typeof(NewNotificationProc), typeof(NewNotificationProcModel), APIVersion.v5)]
    public class NewNotificationProc : NewListObjProc<NewNotificationProcModel, Notification>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="context"></param>
        public NewNotificationProc(Context context) : base(context, RASObject.Notification)
        {
        }

        /// <see cref="NewListObjProc.BeginProcess"/>
        protected override object BeginProcess()
        {
            // Stores the enum's numeric value in the inherited m_Type before the base creation
            // logic runs, so the field already holds the chosen type when that logic starts.
            m_Type = (uint)InputModel.Type;

            return base.BeginProcess();
        }

    }
}
