/*
 * Exposes Invoke-RASHostPool using the lifecycle Invoke verb. The empty class inherits from
 * RASCmdlet, falls back to the Id set and declares no output type.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.HostPoolProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsLifecycle.Invoke, "RASHostPool", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASHostPool")]
    public class InvokeHostPoolCommand : RASCmdlet<InvokeHostPoolProcModel, InvokeHostPoolProc>
    {
    }
}
