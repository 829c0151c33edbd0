/*
 * Registers a Get cmdlet for the literal ScheduleMessage noun, run by RASCmdlet with
 * GetScheduleMessageProc. Unlike the Add, Set and Remove message cmdlets, its default parameter
 * set is NameParameter.Body.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.ScheduleProc.MessagesProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + @"ScheduleMessage",
        DefaultParameterSetName = NameParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASScheduleMessage")]
    [OutputType(typeof(ScheduleMessage))]
    public class GetScheduleMessageCommand : RASCmdlet<GetScheduleMessageProcModel, GetScheduleMessageProc>
    {
    }
}
