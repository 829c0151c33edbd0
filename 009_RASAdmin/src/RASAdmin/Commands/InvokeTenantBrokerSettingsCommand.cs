/*
 * Registers Invoke-RASTenantBrokerSettings; all parameters and processing come from RASCmdlet
 * closed over InvokeTenantBrokerSettingsProcModel and InvokeTenantBrokerSettingsProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.TenantSettingsProc;

    /// <summary>
    /// The default set is the shared all-sets name, so ambiguous binding has no preferred named
    /// set; no output type is declared.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "RASTenantBrokerSettings", DefaultParameterSetName = ParameterAttribute.AllParameterSets, HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Invoke-RASTenantBrokerSettings")]
    public class InvokeTenantBrokerSettingsCommand : RASCmdlet<InvokeTenantBrokerSettingsProcModel, InvokeTenantBrokerSettingsProc>
    {
    }
}
