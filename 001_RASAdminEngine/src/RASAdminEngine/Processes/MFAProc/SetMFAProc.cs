/*
 * Set commands for MFA settings and for two kinds of entries inside a RADIUS MFA configuration:
 * auto conditions and automation entries. SetMFAProc relies entirely on BaseSetMFAProc. Each
 * RADIUS model's UpdateObject receives the current MFA object, finds its entry by id, changes only
 * the fields the caller supplied, and can reorder the entry within its list. Each matching process
 * passes its own label to BaseSetMFARadiusProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;
using System.Linq;
using System.Management.Automation;
namespace RASAdminEngine.Processes.MFAProc
{
    [SignalRCommand("Set", "MFA", typeof(SetMFAProc), typeof(SetMFAProcModel), APIVersion.v5)]
    public class SetMFAProc : BaseSetMFAProc<SetMFAProcModel>
    {
        public SetMFAProc(Context context) : base(context)
        {
        }
    }

    public class SetMFARadiusAutoConditionProcModel : BaseSetMFARadiusProcModel
    {
        /// <summary>
        /// The range covers every uint, including 0, which selects the default condition.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateRange(0, 0xFFFFFFFF)]
        [RASOptions(ObjectSelector = true)]
        public uint AutoConditionId { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        public uint[] AutoIds { get; set; }

        [Parameter(Mandatory = false)]
        public string[] Patterns { get; set; }

        [Parameter(Mandatory = false)]
        public MoveDirection? Priority { get; set; }

        public override bool UpdateObject(Core.OutputModels.MFA.MFA model)
        {
            // Returns false when no model is given or when it is not MFARadius, since only that
            // type carries auto conditions.
            if (model == null || model as MFARadius == null)
            {
                return false;
            }

            Core.OutputModels.MFA.MFARadiusAutoConditions radiusAutoConditions = (model as MFARadius).AutoConditions;
            Core.OutputModels.MFA.MFARadiusAutoCondition autoCondition;
            // Id 0 selects the Default condition, which sits outside AutoConditionsList; any other
            // id is searched in the list.
            if (this.AutoConditionId == 0)
            {
                autoCondition = radiusAutoConditions.Default;
            }
            else
            {
                // FirstOrDefault returns null when no entry has this id, which the check below
                // turns into an error.
                autoCondition = radiusAutoConditions.AutoConditionsList.FirstOrDefault(x => x.Id == this.AutoConditionId);
            }

            // Raises object-not-found when no entry matches, and also when Default's own Id is not
            // 0.
            if (autoCondition == null || autoCondition.Id != this.AutoConditionId)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, Core.ResourceName.IDS_RADIUS_SETTING_WAS_NOT_FOUND, this.Id);

            // A null Enabled keeps the current flag; AutoIds and Patterns each replace the whole
            // list when given and leave it unchanged when null.
            autoCondition.Enabled = Enabled.GetValueOrDefault(autoCondition.Enabled);
            if (this.AutoIds != null)
            {
                autoCondition.AutoIds = this.AutoIds.ToList();
            }
            if (this.Patterns != null)
            {
                autoCondition.Patterns = this.Patterns.ToList();
            }
            if (this.Priority != null)
            {
                // Reorders the condition within AutoConditionsList in the given direction.
                autoCondition.ChangePriority(radiusAutoConditions.AutoConditionsList, this.Priority.Value);
            }
            return true;
        }

        public override bool ValidateInputModel()
        {
            // For the default condition, only AutoIds may change: passing Enabled, Patterns or
            // Priority with id 0 fails with an invalid-operation error before the base validation
            // runs.
            if (this.AutoConditionId == 0 && (this.Enabled != null || this.Patterns != null || this.Priority != null))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, Core.ResourceName.IDS_MFA_RADIUS_AUTO_CONDITION_DEFAULT);
            return base.ValidateInputModel();
        }

    }

    [SignalRCommand("Set", "MFARadiusAutoCondition", typeof(SetMFARadiusAutoConditionProc), typeof(SetMFARadiusAutoConditionProcModel), APIVersion.v5)]
    public class SetMFARadiusAutoConditionProc : BaseSetMFARadiusProc<SetMFARadiusAutoConditionProcModel>
    {
        public SetMFARadiusAutoConditionProc(Context context) : base(context, "Radius Auto Condition") { }
    }

    public class SetMFARadiusAutoProcModel : BaseSetMFARadiusProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint RadiusAutoId { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AutoSend { get; set; }

        /// <summary>
        /// ValidateLength bounds Command to 1 to 100 characters, ActionMessage to 0 to 150, and
        /// NewTitle to 1 to 20.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 100)]
        public string Command { get; set; }

        [Parameter(Mandatory = false)]
        public ImageType? Image { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 150)]
        public string ActionMessage { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 20)]
        public string NewTitle { get; set; }

        [Parameter(Mandatory = false)]
        public MoveDirection? Priority { get; set; }

        public override bool UpdateObject(Core.OutputModels.MFA.MFA model)
        {
            if (model == null || model as MFARadius == null)
            {
                return false;
            }
            // Automation entries have no separate default slot, so every id, including 0, is
            // looked up in AutomationInfoList.
            Core.OutputModels.MFA.MFARadiusAutoInfo autoInfo = (model as MFARadius).AutomationInfoList.FirstOrDefault(x => x.Id == this.RadiusAutoId);
            // Raises object-not-found when no automation entry carries RadiusAutoId.
            if (autoInfo == null || autoInfo.Id != this.RadiusAutoId)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, Core.ResourceName.IDS_RADIUS_SETTING_WAS_NOT_FOUND, this.Id);

            // AutoSend, Enabled and Image fall back to their current values, so leaving them unset
            // changes nothing.
            autoInfo.AutoSend = AutoSend.GetValueOrDefault(autoInfo.AutoSend);

            // Command and NewTitle skip empty strings, while Description and ActionMessage skip
            // only null, so those two can be cleared by passing an empty string.
            if (!string.IsNullOrEmpty(this.Command))
                autoInfo.Command = Command;
            autoInfo.Enabled = Enabled.GetValueOrDefault(autoInfo.Enabled);
            autoInfo.Image = Image.GetValueOrDefault(autoInfo.Image);
            if (this.Description != null)
                autoInfo.Description = this.Description;

            if (this.ActionMessage != null)
                autoInfo.ActionMessage = ActionMessage;
            if (!string.IsNullOrEmpty(this.NewTitle))
                autoInfo.Title = this.NewTitle;

            if (this.Priority != null)
            {
                // Reorders the entry within AutomationInfoList in the given direction, after all
                // field changes are applied.
                autoInfo.ChangePriority((model as MFARadius).AutomationInfoList, this.Priority.Value);
            }
            return true;
        }
    }

    [SignalRCommand("Set", "MFARadiusAuto", typeof(SetMFARadiusAutoProc), typeof(SetMFARadiusAutoProcModel), APIVersion.v5)]
    public class SetMFARadiusAutoProc : BaseSetMFARadiusProc<SetMFARadiusAutoProcModel>
    {
        public SetMFARadiusAutoProc(Context context) : base(context, "Radius Auto") { }
    }
}
