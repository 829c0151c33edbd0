using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Kills a process from the user in the Azure Virtual Desktop Provider.</para>
	/// <para type="description">The Invoke-RASVDIProcessCmd cmdlet kills the process from the user in the Azure Virtual Desktop Provider.</para>
	/// <example>
	/// <para>Invoke-RASVDIProcessCmd -ProviderName "AVD" -HostName "1" -VDIMessageText "Kill the process" -ProcessName "notepad"</para>
	/// <para>(PowerShell) Kills the process that matches the "notepad" wildcard in the session for the user in the provider with SessionId 1.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsLifecycle.Invoke, "RASVDIProcessCmd", DefaultParameterSetName = "ProviderId", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Invoke-RASVDIProcessCmd")]
	public class InvokeVDIProcessCmdCommand : RASCmdlet<InvokeVDIProcessCmdProcModel, InvokeVDIProcessCmdProc>
	{

	}
}
