/*
 * Declares the Get and Set cmdlets for CPU optimization settings. Both class bodies are empty, so
 * all their behavior comes from RASCmdlet, typed by a process model and a process class.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.CPUOptimizationSettingsProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Declares CPUOptimizationSettings as its output type, while the Set cmdlet below declares no
    /// output type.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASCPUOptimizationSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASCPUOptimizationSettings")]
    [OutputType(typeof(CPUOptimizationSettings))]
    public class GetCPUOptimizationSettingsCommand : RASCmdlet<GetCPUOptimizationSettingsProcModel, GetCPUOptimizationSettingsProc>
    {

    }

    [Cmdlet(VerbsCommon.Set, "RASCPUOptimizationSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASCPUOptimizationSettings")]
    public class SetCPUOptimizationSettingsCommand : RASCmdlet<SetCPUOptimizationSettingsProcModel, SetCPUOptimizationSettingsProc>
    {

    }
}
