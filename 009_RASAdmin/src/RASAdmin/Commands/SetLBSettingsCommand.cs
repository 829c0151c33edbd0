/*
 * Exposes Set-RASLBSettings through an empty class. RASCmdlet supplies behaviour, and no default
 * set or output type is declared.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.LBSettingsProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Set, "RASLBSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASLBSettings")]
    public class SetLBSettingsCommand : RASCmdlet<SetLBSettingsProcModel, SetLBSettingsProc>
    {
    }
}
