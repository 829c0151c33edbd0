/*
 * Registers a Remove cmdlet for the literal ScheduleMessage noun that defaults to the
 * IdParameter.Body set. The inherited RASCmdlet logic runs RemoveScheduleMessageProc and its
 * model.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ScheduleProc.MessagesProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Remove,
        RASStorage.CmdletPrefix + @"ScheduleMessage",
        DefaultParameterSetName = IdParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Remove-RASScheduleMessage")]
    public class RemoveScheduleMessageCommand : RASCmdlet<RemoveScheduleMessageProcModel, RemoveScheduleMessageProc>
    {
    }
}
