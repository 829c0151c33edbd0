/*
 * Exposes Set-RASImageOptimization as an empty RASCmdlet subclass. Ambiguous input binds to the Id
 * set, and no output type is declared.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ImageOptimizationProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Set, "RASImageOptimization", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASImageOptimization")]
    public class SetImageOptimizationCommand : RASCmdlet<SetImageOptimizationProcModel, SetImageOptimizationProc>
    {
    }
}
