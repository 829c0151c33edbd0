/*
 * Registers a Set cmdlet for the literal ScheduleMessage noun that defaults to IdParameter.Body.
 * The inherited RASCmdlet logic runs SetScheduleMessageProc with its model.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ScheduleProc.MessagesProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + @"ScheduleMessage",
        DefaultParameterSetName = IdParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASScheduleMessage")]
    public class SetScheduleMessageCommand : RASCmdlet<SetScheduleMessageProcModel, SetScheduleMessageProc>
    {
    }
}
