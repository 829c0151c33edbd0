/*
 * Exposes Get-RASLetsEncryptSettings with no members or default parameter set of its own.
 * RASCmdlet does the work, and OutputType names one LetsEncryptSettings object.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.LetsEncryptSettingsProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASLetsEncryptSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASLetsEncryptSettings")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.LetsEncryptSettings))]
    public class GetLetsEncryptSettingsCommand : RASCmdlet<GetLetsEncryptSettingsProcModel, GetLetsEncryptSettingsProc>
    {
    }
}
