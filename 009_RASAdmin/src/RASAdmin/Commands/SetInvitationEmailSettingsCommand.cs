/*
 * Exposes Set-RASInvitationEmailSettings with no members of its own. RASCmdlet over the settings
 * model and process does the work, with no default parameter set.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.InvitationEmailProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Set, "RASInvitationEmailSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASInvitationEmailSettings")]
    public class SetInvitationEmailSettingsCommand : RASCmdlet<SetInvitationEmailSettingsProcModel, SetInvitationEmailSettingsProc>
    {
    }
}
