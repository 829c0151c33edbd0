/*
 * Registers Invoke-RASTenant; the empty class inherits its behavior from RASCmdlet over
 * InvokeTenantProcModel and InvokeTenantProc.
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
    [Cmdlet(VerbsLifecycle.Invoke, "RASTenant", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Invoke-RASTenant")]
    public class InvokeTenantCommand : RASCmdlet<InvokeTenantProcModel, InvokeTenantProc>
    {
    }
}
