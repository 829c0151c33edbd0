/*
 * Registers New-RASTenant; parameters and execution are inherited from RASCmdlet closed over
 * NewTenantProcModel and NewTenantProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels.Tenant;
    using RASAdminEngine.Processes.TenantProc;

    /// <summary>
    /// The default set is the shared all-sets name, so no named set is preferred; Tenant is
    /// declared output metadata only.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASTenant", DefaultParameterSetName = ParameterAttribute.AllParameterSets, HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#New-RASTenant")]
    [OutputType(typeof(Tenant))]
    public class NewTenantCommand : RASCmdlet<NewTenantProcModel, NewTenantProc>
    {
    }
}
