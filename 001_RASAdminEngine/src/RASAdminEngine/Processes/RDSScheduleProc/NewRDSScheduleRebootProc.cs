/*
 * Creates a reboot schedule from the shared new-schedule input plus reboot options, storing it
 * through the list helper with a target type code. Validate must run before UpdateObject, because
 * it rejects a completion time for a single Server and supplies the 600-second default for server
 * groups, which UpdateObject then copies. UpdateObject casts the item to the server reboot type
 * and maps the legacy minute setting onto seconds.
 */
using System;
using System.Collections.Generic;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using AliasAttribute = System.Management.Automation.AliasAttribute;
using SwitchParameter = System.Management.Automation.SwitchParameter;

using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class NewRDSScheduleRebootProcModel : BaseNewRDSScheduleProcModel<RDSSchedItem>
    {
        [Parameter(Mandatory = false)]
        public bool EnforceOnInactive { get; set; } = false;

        [Parameter(Mandatory = false)]
        public SwitchParameter DrainMode { get; set; }

        /// <summary>
        /// The range is 1 to 2592000 seconds, up to 30 days. 3600 is also the value used to detect
        /// that it was left at its default.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 2592000)]
        public uint ForceRebootAfterSecs { get; set; } = 3600;
        [Obsolete("Use '-ForceRebootAfterSecs' instead.")]
        [Parameter(Mandatory = false)]
        [ValidateRange((uint)5, (uint)43200)]
        [Alias("ForceRebootAfterMins")]
        public uint? ForceRebootDelayMins { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateRange((uint)1, (uint)2592000)]
        [Alias("CompleteInSec")]
        public uint? CompleteRebootInSecs { get; set; }

        public override bool UpdateObject(RDSSchedItem model)
        {
            if (!base.UpdateObject(model))
                return false;
            // Only server groups get a completion time; for a Server this field is not written
            // here.
            if(TargetType == SchedTargetType.ServerGroup)
                model.m_CompleteRebootInSecs = CompleteRebootInSecs.GetValueOrDefault();
            // Precondition: the object passed in must be an RDSSchedServerRebootItem at runtime,
            // or this cast throws InvalidCastException.
            var model_Reboot = (RDSSchedServerRebootItem)model;
            model_Reboot.Action = ActionType.Reboot;
            model_Reboot.EnforceOnInactive = EnforceOnInactive;
            model_Reboot.DrainMode = DrainMode;
            model_Reboot.ForceRebootAfterSecs = ForceRebootAfterSecs;
            // For example, -ForceRebootAfterMins 10 with no seconds given yields 600 seconds. An
            // explicit -ForceRebootAfterSecs 3600 cannot be told from the default, so the minutes
            // still win.
            if (ForceRebootDelayMins != null && 
                ForceRebootAfterSecs == 3600/*Assign only if the output parameter has default value of 3600 seconds*/)
            {
                model_Reboot.ForceRebootAfterSecs = ForceRebootDelayMins.GetValueOrDefault() * 60;
            }
            
            return true;
        }
        public override bool Validate()
        {
            if(TargetType == SchedTargetType.Server &&
                CompleteRebootInSecs != null)
            {
                throw new RASOperationException("Cannot set CompleteInSec when creating a schedule job for Server.", RASErrorCategory.InvalidOperation);
            }
            if(TargetType == SchedTargetType.ServerGroup &&
                CompleteRebootInSecs == null)
            {
                CompleteRebootInSecs = 600;/*Default for Server Groups*/
            }
            return base.Validate();
        }
    }

    public class NewRDSScheduleRebootProc : BaseProcess<NewRDSScheduleRebootProcModel>
    {
        ListsProcessHelper ListsProcessHelper;
        public NewRDSScheduleRebootProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }
        protected override object BeginProcess()
        {
            // Any TargetType other than ServerGroup is sent as 1, and ServerGroup as 3.
            uint m_TargetType = 1;
            if (InputModel.TargetType == SchedTargetType.ServerGroup)
                m_TargetType = 3;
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
