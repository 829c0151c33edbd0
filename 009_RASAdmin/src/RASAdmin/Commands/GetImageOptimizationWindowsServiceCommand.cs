/*
 * Exposes Get-RASImageOptimizationWindowsService through an empty RASCmdlet subclass. The Id set
 * applies when binding is ambiguous, and OutputType declares a WindowsService array for tab
 * completion and help.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ImageOptimizationProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASImageOptimizationWindowsService", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASImageOptimizationWindowsService")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories.WindowsService[]))]
    public class GetImageOptimizationWindowsServiceCommand : RASCmdlet<GetImageOptimizationWindowsServiceProcModel, GetImageOptimizationWindowsServiceProc>
    {
    }
}
