/*
 * Exposes Get-RASImageOptimizationRegistry as an empty class that inherits its parameters and work
 * from RASCmdlet. PowerShell falls back to the Id set when input is ambiguous, and OutputType
 * declares a Registry array.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ImageOptimizationProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASImageOptimizationRegistry", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASImageOptimizationRegistry")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories.Registry[]))]
    public class GetImageOptimizationRegistryCommand : RASCmdlet<GetImageOptimizationRegistryProcModel, GetImageOptimizationRegistryProc>
    {
    }
}
