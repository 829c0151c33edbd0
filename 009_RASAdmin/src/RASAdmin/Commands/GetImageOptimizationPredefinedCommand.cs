/*
 * Exposes Get-RASImageOptimizationPredefined, with all members inherited from RASCmdlet over the
 * predefined model and process types.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ImageOptimizationProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// When the supplied parameters fit more than one set, PowerShell picks WindowsComponent. The
    /// three OutputType entries declare arrays of PredefinedComponent, PredefinedService and
    /// PredefinedScheduledTask as possible results.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASImageOptimizationPredefined", DefaultParameterSetName = "WindowsComponent", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASImageOptimizationPredefined")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories.PredefinedComponent[]), typeof(RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories.PredefinedService[]), typeof(RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories.PredefinedScheduledTask[]))]
    public class GetImageOptimizationPredefinedCommand : RASCmdlet<GetImageOptimizationPredefinedProcModel, GetImageOptimizationPredefinedProc>
    {
    }
}
