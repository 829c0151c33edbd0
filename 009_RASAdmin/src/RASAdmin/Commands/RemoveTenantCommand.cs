/*
 * Registers Remove-RASTenant; behavior is inherited from RASCmdlet closed over
 * RemoveTenantProcModel and RemoveTenantProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.TenantProc;

    /// <summary>
    /// Ambiguous parameter binding falls back to the Id set.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASTenant", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASTenant")]
    public class RemoveTenantCommand : RASCmdlet<RemoveTenantProcModel, RemoveTenantProc>
    {
    }
}
