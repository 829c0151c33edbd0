/*
 * Registers a Set cmdlet for the literal Schedule noun that defaults to IdParameter.Body. The
 * inherited RASCmdlet logic runs SetScheduleProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ScheduleProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + @"Schedule",
        DefaultParameterSetName = IdParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASSchedule")]
    public class SetScheduleCommand : RASCmdlet<SetScheduleProcModel, SetScheduleProc>
    {
    }
}
