/*
 * Registers Get-RASTenant; the empty class takes its whole behavior from RASCmdlet over
 * GetTenantProcModel and GetTenantProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels.Tenant;
    using RASAdminEngine.Processes.TenantProc;

    /// <summary>
    /// Name is the fallback parameter set when the bound parameters fit several sets.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASTenant", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASTenant")]
    [OutputType(typeof(Tenant))]
    public class GetTenantCommand : RASCmdlet<GetTenantProcModel, GetTenantProc>
    {
    }
}
