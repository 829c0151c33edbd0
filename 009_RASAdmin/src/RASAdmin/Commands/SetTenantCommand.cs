/*
 * Registers Set-RASTenant; behavior is inherited from RASCmdlet closed over SetTenantProcModel and
 * SetTenantProc.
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
    [Cmdlet(VerbsCommon.Set, "RASTenant", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASTenant")]
    public class SetTenantCommand : RASCmdlet<SetTenantProcModel, SetTenantProc>
    {
    }
}
