/*
 * Registers a Remove cmdlet for CmdInfo.Schedule.TargetSingularNoun. Like the Add target cmdlet,
 * it defaults to IDTargetIDParameter.Body, and it runs RemoveScheduleTargetProc through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ScheduleProc.ScheduleTargetProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Remove,
        RASStorage.CmdletPrefix + CmdInfo.Schedule.TargetSingularNoun,
        DefaultParameterSetName = IDTargetIDParameter.Body, 
        HelpUri = RASStorage.HelpUriPath + @"#Remove-RASScheduleTarget")]
    public class RemoveScheduleTargetCommand : RASCmdlet<RemoveScheduleTargetProcModel, RemoveScheduleTargetProc>
    {
    }
}
