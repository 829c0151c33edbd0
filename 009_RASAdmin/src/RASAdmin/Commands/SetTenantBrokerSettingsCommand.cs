/*
 * Registers Set-RASTenantBrokerSettings; the empty class inherits everything from RASCmdlet over
 * SetTenantBrokerSettingsProcModel and SetTenantBrokerSettingsProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.TenantSettingsProc;

    /// <summary>
    /// The default set is the shared all-sets name, so an ambiguous binding has no preferred named
    /// set.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASTenantBrokerSettings", DefaultParameterSetName = ParameterAttribute.AllParameterSets, HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASTenantBrokerSettings")]
    public class SetTenantBrokerSettingsCommand : RASCmdlet<SetTenantBrokerSettingsProcModel, SetTenantBrokerSettingsProc>
    {
    }
}
