using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// <para type="synopsis">Logs off from the User Session in the Azure Virtual Desktop Provider.</para>
    /// <para type="description">The Invoke-RASVDISessionCmd cmdlet logs off from the user session in the Azure Virtual Desktop Provider.</para>
    /// <example>
    /// <para>Invoke-RASVDISessionCmd -ProviderName "AVD" -HostName "1"</para>
    /// <para>(PowerShell) Log offs from the User Session in the provider with SessionId 1.</para>
    /// </example>
    /// </summary>
	[Cmdlet(VerbsLifecycle.Invoke, "RASVDISessionCmd", DefaultParameterSetName = "ProviderId", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Invoke-RASVDISessionCmd")]
	public class InvokeVDISessionCmdCommand : RASCmdlet<InvokeVDISessionCmdProcModel, InvokeVDISessionCmdProc>
	{

	}
}
