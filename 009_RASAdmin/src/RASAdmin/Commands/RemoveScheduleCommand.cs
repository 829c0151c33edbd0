/*
 * Registers a Remove cmdlet for the literal Schedule noun that defaults to IdParameter.Body and
 * delegates to RemoveScheduleProc through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ScheduleProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Remove,
        RASStorage.CmdletPrefix + @"Schedule",
        DefaultParameterSetName = IdParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Remove-RASSchedule")]
    public class RemoveScheduleCommand : RASCmdlet<RemoveScheduleProcModel, RemoveScheduleProc>
    {
    }
}
