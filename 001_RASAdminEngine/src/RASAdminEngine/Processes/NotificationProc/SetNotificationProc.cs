/*
 * Updates existing notifications from user input in which every setting is optional. UpdateObject
 * copies only the supplied values onto a Notification taken from the farm. ValidateInputModel
 * rejects setting EnableInterval and WaitUntilRecovered together. ValidateNotificationCriteria
 * checks the target-related fields against the notification's type. SetNotificationProc registers
 * the same model under three command names and hands the work to the generic set-list base, which
 * selects objects by InputObject or Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using Parameter = System.Management.Automation.ParameterAttribute;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;

namespace RASAdminEngine.Processes.NotificationProc
{
    public class SetNotificationProcModel : ListObjInputModel<Notification>
    {
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public new Notification InputObject { get => (Notification)this.m_InputObject; set => this.m_InputObject = value; }

        [Parameter(ParameterSetName = "Id", Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get => this.m_Id; set => this.m_Id = value; }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 999)]
        /// <summary>
        /// Grace Period that the notification will will for previously set recovery interval, 
        /// before executing the notification script. 
        /// </summary>
        public uint? GracePeriod { get; set; }

        [Parameter(Mandatory = false)]
        /// <summary>
        /// Flag to set or reset the option for grace period
        /// </summary>
        public bool? EnableGracePeriod { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        [ValidateCount(0, 1024)]
        public string[] Recipients { get; set; }
        [Parameter(Mandatory = false)]
        public bool? SendEmail { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ScriptId { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public NotificationScript ScriptObject { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ExecuteScript { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 999)]
        /// <summary>
        /// Interval being represented in minutes
        /// </summary>
        public uint? Interval { get; set; }
        /// <summary>
        /// Flag to set or reset the option for recovery interval
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? EnableInterval { get; set; }
        /// <summary>
        /// Flag to wait until recovered
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? WaitUntilRecovered { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllServers { get; set; }
        /// <summary>
        /// Target type of the notification.
        /// </summary>
        [Parameter(Mandatory = false)]
        public TargetType? TargetType { get; set; }
        /// <summary>
        /// List of target objects on which notification are applied.
        /// <para>Empty list implies all targets are applicable.</para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public List<uint> TargetIds { get; set; }

        [Parameter(Mandatory = false)]
        public uint? Threshold { get; set; }

        [Parameter(Mandatory = false)]
        public ThresholdDirection? Direction { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
        /// <summary>
        /// Call back to update the Notification model with the set property.
        /// </summary>
        /// <param name="model">Notification Object queried from farm</param>
        /// <returns> true if update is successful else false</returns>
        public override bool UpdateObject(Notification model)
        {
            // A null model is reported as a failed update rather than an exception.
            if (model == null)
            {
                return false;
              
            }
            
            // Each nullable input falls back to the model's current value, so omitted parameters
            // keep the stored setting. For example, Enabled null with model.Enabled true stays
            // true.
            model.Enabled = this.Enabled.GetValueOrDefault(model.Enabled);
            model.SendEmail = this.SendEmail.GetValueOrDefault(model.SendEmail);
            model.ScriptId = this.ScriptId.GetValueOrDefault(model.ScriptId);
            model.ExecuteScript = this.ExecuteScript.GetValueOrDefault(model.ExecuteScript);
            model.EnableGracePeriod = this.EnableGracePeriod.GetValueOrDefault(model.EnableGracePeriod);
            if (this.ScriptObject != null)
            {
                model.ScriptId = this.ScriptObject.Id;
            }
            if (this.Recipients != null && this.Recipients.Length != 0)
            {
                model.Recipients = String.Join(",", Recipients);
            }
            model.GracePeriod = this.GracePeriod.GetValueOrDefault(model.GracePeriod);
            model.Interval = this.Interval.GetValueOrDefault(model.Interval);
            //Enable Interval or WaitUntilRecovered
            if (this.EnableInterval.HasValue)
            {
                model.EnableInterval = this.EnableInterval.Value;
                model.WaitUntilRecovered = (!model.EnableInterval);
            }
            if (this.WaitUntilRecovered.HasValue)
            {
                model.WaitUntilRecovered = this.WaitUntilRecovered.Value;
                model.EnableInterval = (!model.WaitUntilRecovered);
            }
            // This runs before the target fields are copied, so a rejected combination leaves
            // AllServers, TargetType and TargetIds unchanged. The fields assigned above have
            // already been changed by then.
            this.ValidateNotificationCriteria(model.Type);

            if (this.AllServers.HasValue)
                model.AllServers = this.AllServers.Value;

            if (this.TargetType.HasValue)
            {
                model.TargetType = this.TargetType.Value;
            }

            if (this.TargetIds != null)
            {
                // The check uses model.TargetType after any TargetType override above. So
                // supplying TargetType=AVDHostPools together with ids passes even if the stored
                // type was different. An empty list skips the check and replaces the stored ids
                // with an empty list.
                if (this.TargetIds.Count > 0 && (model.TargetType is not (RASAdminEngine.Core.OutputModels.TargetType.RDSHostPools or RASAdminEngine.Core.OutputModels.TargetType.AVDHostPools)))
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_SET_TARGETIDS, model.TargetType);
                model.TargetIds = this.TargetIds;
            }

            var session = this.ParentProcess.GetSession();
            string warnings = model.GetWarningMsg();
            // Unlike the fields above, Threshold and Direction go through an extension that also
            // receives the session, the model's warning text and the property name.
            model.Threshold = this.Threshold.GetValueOrDefaultOrNull<uint>(model.Threshold, session, warnings, nameof(Notification.Threshold));
            model.Direction = this.Direction.GetValueOrDefaultOrNull<ThresholdDirection>(model.Direction, session, warnings, nameof(Notification.Direction));
            return true;
        }
        /// <summary>
        /// Set EnableInterval and WaitUntilRecovered properties are exclusive. 
        /// If both of them are set to null, then do nothing.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateInputModel()
        {
            // Supplying both values is an error even if they agree, such as true and false.
            if (this.EnableInterval.HasValue && this.WaitUntilRecovered.HasValue)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ENABLEINTERVAL_AND_WAITUNTILRECOVERED_CANNOT_BE_SET);
            return base.ValidateInputModel();
        }

        internal void ValidateNotificationCriteria(NotificationType notificationType)
        {
            // The allowed targeting is derived from the notification type, not from the model's
            // stored TargetType.
            TargetType targetType = Notification.GetTargetTypeByNotificationType(notificationType);
            // With ForceAllAgents, supplying AllServers or TargetType is rejected, and so is a
            // non-empty TargetIds list. A null or empty list passes, because the null-conditional
            // Count comparison is false for null.
            if (targetType == Core.OutputModels.TargetType.ForceAllAgents &&
                (AllServers.HasValue || TargetType.HasValue || TargetIds?.Count > 0))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_CANNOT_SET_ALLSERVERS, notificationType);

            // Host-pool notification types reject only TargetType. AllServers and TargetIds may
            // still be set for them.
            if ((targetType is RASAdminEngine.Core.OutputModels.TargetType.RDSHostPools or RASAdminEngine.Core.OutputModels.TargetType.AVDHostPools) && TargetType.HasValue)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_CANNOT_SET_TARGETTYPE, notificationType);
            }
        }
        public void UpdateFieldsOfDerivedObject(Notification model) // For Converted Notification Resources
        {
            // Assignments through dynamic are bound at runtime against the object's actual type.
            // This lets the method reach members defined on a derived notification type.
            dynamic derivedModel = model;
            if (this.AllServers.HasValue)
                derivedModel.AllServers = this.AllServers.Value;
            if (this.TargetType.HasValue)
            {
                derivedModel.TargetType = this.TargetType.Value;
            }

            // This mirrors the target handling in UpdateObject, but without the
            // ValidateNotificationCriteria call. Here the error is raised as RASOperationException
            // rather than the WithParams variant.
            if (this.TargetIds != null)
            {
                if (this.TargetIds.Count > 0 && (derivedModel.TargetType != RASAdminEngine.Core.OutputModels.TargetType.RDSHostPools && derivedModel.TargetType != RASAdminEngine.Core.OutputModels.TargetType.AVDHostPools))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_SET_TARGETIDS, derivedModel.TargetType);
                derivedModel.TargetIds = this.TargetIds;
            }
        }
    }
    /// <summary>
    /// This command allows users to set one or more <see cref="Notification">Notifications</see>, that are already present in the site, as per the user provided settings.
    /// </summary>
    [SignalRCommand("Set", "NotificationEvent", typeof(SetNotificationProc), typeof(SetNotificationProcModel), APIVersion.v4)]
    [SignalRCommand("Set", "NotificationResource", typeof(SetNotificationProc), typeof(SetNotificationProcModel), APIVersion.v4)]
    [SignalRCommand("Set", "Notification", typeof(SetNotificationProc), typeof(SetNotificationProcModel), APIVersion.v5)]
    public class SetNotificationProc : SetListObjProc<SetNotificationProcModel, Notification>
    {
        /// <summary>
        /// The base receives RASObject.Notification, which identifies the kind of object this
        /// generic set process operates on.
        /// </summary>
        public SetNotificationProc(Context context) : base(context, RASObject.Notification)
        {
        }
    } 
}
