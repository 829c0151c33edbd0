/*
 * Declares the Get and Set cmdlets for cost insights settings. Both bodies are empty, so their
 * behavior comes from RASCmdlet with the matching process model and process class.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.CostInsightsSettingsProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Only the Get cmdlet declares an output type, CostInsightsSettings.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASCostInsightsSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASCostInsightsSettings")]
    [OutputType(typeof(CostInsightsSettings))]
    public class GetCostInsightsSettingsCommand : RASCmdlet<GetCostInsightsSettingsProcModel, GetCostInsightsSettingsProc>
    {

    }

    [Cmdlet(VerbsCommon.Set, "RASCostInsightsSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASCostInsightsSettings")]
    public class SetCostInsightsSettingsCommand : RASCmdlet<SetCostInsightsSettingsProcModel, SetCostInsightsSettingsProc>
    {
    }
}
