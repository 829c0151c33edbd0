/*
 * Creates a disable schedule: the model adds an end time and a disable action to the shared
 * new-schedule input, and the process stores it through the list helper. Validate requires a
 * window of 15 minutes to 30 days before running the base checks. UpdateObject fills the shared
 * fields first, then marks the item as a Disable action.
 */
using System;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using AliasAttribute = System.Management.Automation.AliasAttribute;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class NewRDSScheduleDisableProcModel : BaseNewRDSScheduleProcModel<RDSSchedServerGroupDisableItem>
    {
        [Parameter(Mandatory = true)]
        [Alias("End")]
        public DateTime EndDateTime { get; set; }

        [Parameter(Mandatory = false)]
        public DisableAction DisableAction { get; set; } = DisableAction.KeepSessionState;

        public override bool UpdateObject(RDSSchedServerGroupDisableItem model)
        {
            if (!base.UpdateObject(model))
                return false;

            model.Action = ActionType.Disable;
            model.DisableAction = DisableAction;
            model.EndDateTime = EndDateTime;

            return true;
        }
        public override bool Validate()
        {
            // Worked example: a start of 10:00 and an end of 10:10 gives 10 minutes and throws.
            // 43200 minutes is the 30-day upper bound, and an end before the start gives a
            // negative span, which also throws.
            double totalMinsFromTimeSpan = (EndDateTime - StartDateTime).TotalMinutes;
            if (totalMinsFromTimeSpan < 15 || totalMinsFromTimeSpan > 43200)
            {
                throw new RASOperationException("Duration between Start and End time should be between 15 minutes and 30 days.", RASErrorCategory.InvalidOperation);
            }
            return base.Validate();
        }
    }

    public class NewRDSScheduleDisableProc : BaseProcess<NewRDSScheduleDisableProcModel>
    {
        ListsProcessHelper ListsProcessHelper;
        public NewRDSScheduleDisableProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }
        protected override object BeginProcess()
        {
            // Any TargetType other than ServerGroup is sent as 0, and ServerGroup as 2.
            uint m_TargetType = 0;
            if (InputModel.TargetType == SchedTargetType.ServerGroup)
                m_TargetType = 2;
            // The input model is handed to the helper along with the site and name, and the
            // created object is returned cast to RDSSchedItem.
            return (RDSSchedItem)ListsProcessHelper.AddListObj(
                object_id: RASObjects.RDSSchedule,
                siteID: InputModel.SiteId,
                Name: InputModel.Name,
                AllowCommit: true,
                targetType: m_TargetType,
                model: InputModel
                );
        }
    }
}
