/*
 * Declares the Get and Set cmdlets for custom permissions. Both bodies are empty, so their
 * behavior comes from RASCmdlet with the matching process model and process class.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.CustomPermissionProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASCustomPermission", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASCustomPermission")]
    [OutputType(typeof(CustomPermission))]
    public class GetCustomPermissionCommand : RASCmdlet<GetCustomPermissionProcModel, GetCustomPermissionProc>
    {

    }

    /// <summary>
    /// Defaults to the Global parameter set when the bound parameters do not select another, while
    /// Get names no default set.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASCustomPermission", DefaultParameterSetName = "Global", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASCustomPermission")]
    public class SetCustomPermissionCommand : RASCmdlet<SetCustomPermissionProcModel, SetCustomPermissionProc>
    {

    }
}
