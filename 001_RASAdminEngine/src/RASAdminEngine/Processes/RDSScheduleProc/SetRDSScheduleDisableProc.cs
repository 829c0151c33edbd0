/*
 * Changes the end time and disable action of an existing RDS schedule item, found by name, by ID,
 * or through an input object. UpdateObject runs the base update first, then keeps stored values
 * for unset fields, so the 15-minute to 30-day window is checked against the merged times. The
 * process chooses the lookup by parameter set and sends the update with asyncReq set.
 */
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
    public class SetRDSScheduleDisableProcModel : BaseSetRDSScheduleProcModel<RDSSchedServerGroupDisableItem>
    {
        /// <summary>
        /// End Date and Time.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        [Alias("End")]
        public DateTime? EndDateTime { get; set; }

        /// <summary>
        /// Disable Action - Logoff, Disconnect Session
        /// </summary>
        [Parameter(
            Mandatory = false)]
        public DisableAction? DisableAction { get; set; }

        public override bool UpdateObject(RDSSchedServerGroupDisableItem model)
        {
            if (!base.UpdateObject(model))
                return false;

            // A null parameter keeps the stored value, so the duration check below runs even when
            // only other fields were given.
            model.m_EndDateTime = EndDateTime ?? model.m_EndDateTime;
            model.DisableAction = DisableAction ?? model.DisableAction;

            // Duration between StartDateTime & EndDateTime - 15 mins and less than 30 days.
            var diffInMins = (model.m_EndDateTime - model.StartDateTime).TotalMinutes;
            // 30 * 1440 is 43200 minutes. For example, a start of 10:00 and an end of 10:10 gives
            // 10 and is rejected, while exactly 15 or exactly 43200 passes.
            if (diffInMins < 15 || diffInMins > (30 * 1440))
                throw new RASOperationException("Duration between Start and End time should be between 15 minutes and 30 days.", RASErrorCategory.InvalidOperation);

            return true;
        }

        public override bool Validate()
        {
            // Throws only when both fields here are unset and base.Validate returns false. Because
            // of short-circuiting, the base check is skipped once either field is given.
            if (!this.EndDateTime.HasValue && !this.DisableAction.HasValue && !base.Validate())
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class
        SetRDSScheduleDisableProc : BaseProcess<SetRDSScheduleDisableProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;

        public SetRDSScheduleDisableProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Main method
        /// </summary>
        /// <returns></returns>
        protected override object BeginProcess()
        {
            // Name looks the item up by site and name. Id and InputObject share a branch, where a
            // non-null InputObject wins over Id.
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    ListsProcessHelper.UpdateRASObjByName(InputModel, RASObjects.RDSSchedule, InputModel.SiteId, InputModel.Name, asyncReq: true);
                    break;

                case "Id":
                case "InputObject":
                    // Handle in Id and InputObject case
                    uint id = 0;
                    if (InputModel.InputObject != null)
                        id = InputModel.InputObject.Id;
                    else
                        id = InputModel.Id;

                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.RDSSchedule, id, asyncReq: true);
                    break;

                default:
                    // Any other parameter set name is rejected as an invalid argument.
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            return null;
        }
    }
}
