/*
 * Input model for reading schedule targets; it adds nothing to the shared schedule-get input.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Schedule;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ScheduleProc.ScheduleTargetProc
{
    public class GetScheduleTargetProcModel : BaseGetScheduleProcModel
    { }
}
