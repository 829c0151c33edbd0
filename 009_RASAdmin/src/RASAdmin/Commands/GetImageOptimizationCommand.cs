/*
 * Exposes Get-RASImageOptimization through an empty RASCmdlet subclass. Ambiguous parameter input
 * resolves to the Id set, and OutputType names a single ImageOptimization object rather than an
 * array.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ImageOptimizationProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASImageOptimization", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASImageOptimization")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.ImagesOptimization.ImageOptimization))]
    public class GetImageOptimizationCommand : RASCmdlet<GetImageOptimizationProcModel, GetImageOptimizationProc>
    {
    }
}
