using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using AliasAttribute = System.Management.Automation.AliasAttribute;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    /// <summary>
    /// Adds the reboot timing, drain and enforcement fields on top of the shared schedule fields.
    /// </summary>
    public class SetRDSScheduleRebootProcModel : BaseSetRDSScheduleProcModel<RDSSchedServerRebootItem>
    {
        /// <summary>
        /// Max duration in seconds to attempt shutting down
        /// gracefully, starting when drain mode has been
        /// enabled on the servers.
        /// Max 30 days.
        /// Min 1 secs.
        /// Applies only to server group schedules.
        /// No mins because if we add mins
        /// - We need to change type to double or float.
        /// - Better add mins in the ps script instead of managing here.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        [ValidateRange(1, 2592000)]
        [Alias("CompleteInSecs")]
        public uint? CompleteRebootInSecs { get; set; }

        /// <summary>
        /// Whether to enforce the reboot action even if
        /// there are no sessions currently on the target.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        public bool? EnforceOnInactive { get; set; }

        /// <summary>
        /// Whether to disable logins on target during reboot.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        public bool? DrainMode { get; set; }

        /// <summary>
        /// How long to wait before rebooting a server
        /// that is in-use by sessions. - Max 30 days
        /// </summary>
        [Parameter(
            Mandatory = false)]
        [ValidateRange(5, 43200)]
        [Obsolete("Use '-ForceRebootAfterSecs' instead.")]
        [Alias("ForceRebootAfterMins")]
        public uint? ForceRebootDelayMins { get; set; }

        /// <summary>
        /// How long to wait before rebooting a server
        /// that is in-use by sessions. - Max 30 days
        /// </summary>
        [Parameter(
            Mandatory = false)]
        [ValidateRange(5, 2592000)]
        public uint? ForceRebootAfterSecs { get; set; }


        public override bool UpdateObject(RDSSchedServerRebootItem model)
        {
            if (!base.UpdateObject(model))
                return false;

            // Reboot on a server can be only immidiate and recurring hence CompleteInSec will not work..
            if (model.TargetType == SchedTargetType.Server && CompleteRebootInSecs != null)
                throw new RASOperationException("Cannot set CompleteInSec when current schedule job being updated is for a Server.", RASErrorCategory.InvalidOperation);

            // CompleteRebootInSecs is kept only for server group targets. For a server it was
            // rejected above, and for any other target type it is dropped without an error.
            if (model.TargetType == SchedTargetType.ServerGroup)
                model.m_CompleteRebootInSecs = CompleteRebootInSecs ?? model.m_CompleteRebootInSecs;

            // Omitted values keep the schedule's current settings.
            model.EnforceOnInactive = EnforceOnInactive ?? model.EnforceOnInactive;
            model.DrainMode = DrainMode ?? model.DrainMode;

#pragma warning disable 612, 618
            // Set value in seconds
            if (ForceRebootDelayMins != null)
                model.ForceRebootAfterSecs = (ForceRebootDelayMins.GetValueOrDefault() * 60);
#pragma warning restore 612, 618

            // This runs after the obsolete minutes conversion, so when both ForceRebootDelayMins
            // and ForceRebootAfterSecs are given, the seconds value wins. The minutes range 5 to
            // 43,200 becomes 300 to 2,592,000 seconds, for example 10 minutes become 600, and the
            // largest product fits in uint.
            model.ForceRebootAfterSecs = ForceRebootAfterSecs ?? model.ForceRebootAfterSecs;
            return true;
        }

        public override bool Validate()
        {
#pragma warning disable 612, 618
            // Missing parameters is raised only when none of the reboot fields is supplied and the
            // base validation also returns false. The obsolete minutes parameter counts as
            // supplied.
            if (!this.CompleteRebootInSecs.HasValue && !this.EnforceOnInactive.HasValue && !this.DrainMode.HasValue
                && !this.ForceRebootDelayMins.HasValue && !this.ForceRebootAfterSecs.HasValue && !base.Validate())
#pragma warning restore 612, 618
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class
        SetRDSScheduleRebootProc : BaseProcess<SetRDSScheduleRebootProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;

        public SetRDSScheduleRebootProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Main method
        /// </summary>
        /// <returns></returns>
        protected override object BeginProcess()
        {
            // The Name set passes SiteId together with the name. Id and InputObject both resolve
            // to a numeric ID, and unknown set names throw InvalidArgument.
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    ListsProcessHelper.UpdateRASObjByName(InputModel, RASObjects.RDSSchedule, InputModel.SiteId, InputModel.Name, asyncReq: true);
                    break;

                case "Id":
                case "InputObject":
                    // Handle in Id and InputObject case
                    uint id = 0;
                    // When InputObject is non-null, it takes precedence over Id.
                    if (InputModel.InputObject != null)
                        id = InputModel.InputObject.Id;
                    else
                        id = InputModel.Id;

                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.RDSSchedule, id, asyncReq: true);
                    break;

                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            return null;
        }
    }
}
