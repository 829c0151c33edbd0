/*
 * Registers Get-RASTenantBrokerSettings; all parameters and processing come from RASCmdlet closed
 * over GetTenantBrokerSettingsProcModel and GetTenantBrokerSettingsProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels.Tenant;
    using RASAdminEngine.Processes.TenantSettingsProc;

    /// <summary>
    /// The default set is the shared all-sets name, so no named set wins an ambiguous binding;
    /// TenantBrokerSettings is declared output metadata only.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASTenantBrokerSettings", DefaultParameterSetName = ParameterAttribute.AllParameterSets, HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASTenantBrokerSettings")]
    [OutputType(typeof(TenantBrokerSettings))]
    public class GetTenantBrokerSettingsCommand : RASCmdlet<GetTenantBrokerSettingsProcModel, GetTenantBrokerSettingsProc>
    {
    }
}
