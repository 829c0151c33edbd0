/*
 * Registers a Set cmdlet for CmdInfo.MailboxSettings.Noun with no declared output. It runs
 * SetMailboxSettingsProc and its model through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + CmdInfo.MailboxSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASMailboxSettings")]
    public class SetMailboxSettingsCommand : RASCmdlet<SetMailboxSettingsProcModel, SetMailboxSettingsProc>
    {
    }
}
