/*
 * Defines Get-RASSchedule as an empty RASCmdlet subclass, defaulting to the process's Name set and
 * declaring Schedule as its output type.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.ScheduleProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get,
    "RASSchedule",
    DefaultParameterSetName = GetScheduleProc.ParameterSet_Name,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASSchedule"
    )]
    [OutputType(typeof(Schedule))]
    public class GetScheduleCommand : RASCmdlet<GetScheduleProcModel, GetScheduleProc>
    {
    }
}
