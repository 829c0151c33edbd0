/*
 * Exposes Get-RASLBSettings as an empty RASCmdlet subclass. No parameter set is marked default,
 * and OutputType declares a single LBSettings result.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.LBSettingsProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASLBSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASLBSettings")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.LBSettings))]
    public class GetLBSettingsCommand : RASCmdlet<GetLBSettingsProcModel, GetLBSettingsProc>
    {
    }
}
