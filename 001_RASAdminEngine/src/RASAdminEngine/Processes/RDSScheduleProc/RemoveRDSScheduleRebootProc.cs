/*
 * Removal process for reboot schedules: PreProcess sets the action filter to Reboot, so the shared
 * removal throws for a schedule with any other Action.
 */
using RASAdminEngine.Processes.RDSScheduleProc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class RemoveRDSScheduleRebootProc : BaseRemoveRDSScheduleProc
    {
        public RemoveRDSScheduleRebootProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            InputModel.actionType = ActionType.Reboot;
        }
    }
}
