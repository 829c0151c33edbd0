/*
 * Exposes Get-RASImageOptimizationWindowsComponent with no members of its own. RASCmdlet supplies
 * the behaviour, the Id set is the default when parameters do not decide one, and OutputType
 * advertises a WindowsComponent array.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ImageOptimizationProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASImageOptimizationWindowsComponent", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASImageOptimizationWindowsComponent")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories.WindowsComponent[]))]
    public class GetImageOptimizationWindowsComponentCommand : RASCmdlet<GetImageOptimizationWindowsComponentProcModel, GetImageOptimizationWindowsComponentProc>
    {
    }
}
