/*
 * Registers an Add cmdlet for the literal ScheduleMessage noun. All its behaviour comes from
 * RASCmdlet, driven by AddScheduleMessageProcModel and AddScheduleMessageProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Processes.ScheduleProc.MessagesProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// When no parameter set can be told apart, PowerShell binds IdParameter.Body. ScheduleMessage
    /// is declared as output for command metadata only.
    /// </summary>
    [Cmdlet(
        VerbsCommon.Add,
        RASStorage.CmdletPrefix + @"ScheduleMessage",
        DefaultParameterSetName = IdParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Add-RASScheduleMessage")]
    [OutputType(typeof(ScheduleMessage))]
    public class AddScheduleMessageCommand : RASCmdlet<AddScheduleMessageProcModel, AddScheduleMessageProc>
    {
    }
}
