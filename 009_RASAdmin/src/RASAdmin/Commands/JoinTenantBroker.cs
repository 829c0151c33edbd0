/*
 * Registers Invoke-RASTenantBroker, with all behavior from RASCmdlet over
 * InvokeTenantBrokerProcModel and InvokeTenantBrokerProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.TenantBrokerProc;

    /// <summary>
    /// PowerShell names the cmdlet from this verb and noun, not from the class name
    /// JoinTenantBroker.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "RASTenantBroker", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Invoke-RASTenantBroker")]
    public class JoinTenantBroker : RASCmdlet<InvokeTenantBrokerProcModel, InvokeTenantBrokerProc>
    {
    }
}
