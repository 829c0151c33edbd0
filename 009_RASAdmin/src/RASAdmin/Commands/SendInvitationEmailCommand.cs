/*
 * Exposes Send-RASInvitationEmail using the communications Send verb. The empty class inherits its
 * work from RASCmdlet and declares no output type.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.InvitationEmailProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommunications.Send, "RASInvitationEmail", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Send-RASInvitationEmail")]
    public class SendInvitationEmailCommand : RASCmdlet<SendInvitationEmailProcModel, SendInvitationEmailProc>
    {
    }
}
