/*
 * Concrete schedule get command, using the shared model and process with no further members or
 * behaviour.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Schedule;

namespace RASAdminEngine.Processes.ScheduleProc
{
    public class GetScheduleProcModel : BaseGetScheduleProcModel
    {
        public GetScheduleProcModel() { }
    }

    public class GetScheduleProc : BaseGetScheduleProc<GetScheduleProcModel>
    {
        public const string ParameterSet_Name = "Name";
        public GetScheduleProc(Context context) : base(context) { }
    }
}
