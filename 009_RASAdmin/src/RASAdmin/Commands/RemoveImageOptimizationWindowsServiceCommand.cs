/*
 * Exposes Remove-RASImageOptimizationWindowsService. The class name differs from the cmdlet name,
 * which PowerShell takes from the attribute alone, and behaviour comes from RASCmdlet with Id as
 * the default set.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ImageOptimizationProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Remove, "RASImageOptimizationWindowsService", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASImageOptimizationWindowsService")]
    public class RemoveImageOptimizationWindowsSerivceCommand : RASCmdlet<RemoveImageOptimizationWindowsServiceProcModel, RemoveImageOptimizationWindowsServiceProc>
    {
    }
}
