/*
 * Registers a Get cmdlet for CmdInfo.MailboxSettings.Noun that declares RASMailboxSettings output,
 * with all behaviour inherited from RASCmdlet over GetMailboxSettingsProcModel and
 * GetMailboxSettingsProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.MailboxSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASMailboxSettings")]
    [OutputType(typeof(RASMailboxSettings))]
    public class GetMailboxSettingsCommand : RASCmdlet<GetMailboxSettingsProcModel, GetMailboxSettingsProc>
    {
    }
}
