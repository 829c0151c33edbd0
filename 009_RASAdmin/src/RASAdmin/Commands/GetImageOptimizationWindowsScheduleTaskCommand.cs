/*
 * Exposes Get-RASImageOptimizationWindowsScheduledTask; the class name, not the file name, is what
 * the attribute attaches to. Behaviour comes from RASCmdlet, Id is the default set, and OutputType
 * lists an ImageOptimizationWindowsScheduledTask array.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ImageOptimizationProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASImageOptimizationWindowsScheduledTask", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASImageOptimizationWindowsScheduledTask")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories.ImageOptimizationWindowsScheduledTask[]))]
    public class GetImageOptimizationWindowsScheduledTaskCommand : RASCmdlet<GetImageOptimizationWindowsScheduledTaskProcModel, GetImageOptimizationWindowsScheduledTaskProc>
    {
    }
}
