/*
 * Registers a New cmdlet for the literal Schedule noun that declares Schedule output and defaults
 * to NameParameter.Body. RASCmdlet drives NewScheduleProc and its model.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.ScheduleProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.New,
        RASStorage.CmdletPrefix + @"Schedule",
        DefaultParameterSetName = NameParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#New-RASSchedule")]
    [OutputType(typeof(Schedule))]
    public class NewScheduleCommand : RASCmdlet<NewScheduleProcModel, NewScheduleProc>
    {
    }
}
