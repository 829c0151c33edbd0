/*
 * Registers the Get RDSSchedule command on the shared get process and clears the action filter in
 * PreProcess, so schedules of every action type are returned.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    [SignalRCommand("Get", "RDSSchedule", typeof(GetRDSScheduleProc))]
    public class GetRDSScheduleProc : BaseGetRDSScheduleProc
    {
        public GetRDSScheduleProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            InputModel.actionType = null;
        }
    }
}
