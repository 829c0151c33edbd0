/*
 * Exposes Set-RASLetsEncryptSettings as an empty RASCmdlet subclass, with no default parameter set
 * and no declared output type.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.LetsEncryptSettingsProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Set, "RASLetsEncryptSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASLetsEncryptSettings")]
    public class SetLetsEncryptSettingsCommand : RASCmdlet<SetLetsEncryptSettingsProcModel, SetLetsEncryptSettingsProc>
    {
    }
}
