/*
 * Registers the Get RDSScheduleDisable command on the shared get process, setting the action
 * filter in PreProcess so only schedules with Action Disable are returned.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    [SignalRCommand("Get", "RDSScheduleDisable", typeof(GetRDSScheduleDisableProc))]
    public class GetRDSScheduleDisableProc : BaseGetRDSScheduleProc
    {
        public GetRDSScheduleDisableProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            InputModel.actionType = ActionType.Disable;
        }
    }
}
