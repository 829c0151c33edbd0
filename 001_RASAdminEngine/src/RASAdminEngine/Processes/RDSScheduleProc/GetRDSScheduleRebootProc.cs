/*
 * Registers the Get RDSScheduleReboot command on the shared get process, setting the action filter
 * in PreProcess so only schedules with Action Reboot are returned.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    [SignalRCommand("Get", "RDSScheduleReboot", typeof(GetRDSScheduleRebootProc))]
    public class GetRDSScheduleRebootProc : BaseGetRDSScheduleProc
    {
        public GetRDSScheduleRebootProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            InputModel.actionType = ActionType.Reboot;
        }
    }
}
