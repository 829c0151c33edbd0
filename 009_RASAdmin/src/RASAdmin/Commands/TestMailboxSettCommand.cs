/*
 * Registers a Send cmdlet for CmdInfo.TestEmail.Noun that runs SendTestEmailProc with
 * SendTestEmailProcModel through RASCmdlet and declares no output.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommunications.Send,
        RASStorage.CmdletPrefix + CmdInfo.TestEmail.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Send-RASTestEmail")]
    public class TestMailboxSettCommand : RASCmdlet<SendTestEmailProcModel, SendTestEmailProc>
    {
    }
}
