/*
 * Exposes Get-RASInvitationEmailSettings with no default parameter set. The empty class inherits
 * its work from RASCmdlet, and OutputType names a single InvitationEmailSettings object.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.InvitationEmailProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASInvitationEmailSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASInvitationEmailSettings")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.InvitationEmailSettings))]
    public class GetInvitationEmailSettingsCommand : RASCmdlet<GetInvitationEmailSettingsProcModel, GetInvitationEmailSettingsProc>
    {
    }
}
