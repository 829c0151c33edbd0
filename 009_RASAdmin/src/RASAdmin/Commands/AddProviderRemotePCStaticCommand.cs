using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Adds a new host to the Remote PC Static Provider in RAS.</para>
	/// <para type="description">The Add-RASProviderRemotePCStatic cmdlet adds a new host to the Remote PC Static Provider in RAS.</para>
	/// <example>
	/// <para>Add-RASProviderRemotePCStatic -Id 00c09c7f-3ff9-4d60-8fc7-52e27ba8b711 -ComputerName "HostMachine"</para>
	/// <para>(PowerShell) Adds a new host to the specified Remote PC Static provider.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Add, "RASProviderRemotePCStatic", DefaultParameterSetName = "Id",HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Add-RASProviderRemotePCStatic")]
	public class AddProviderRemotePCStaticCommand : RASCmdlet<AddProviderRemotePCStaticProcModel, AddProviderRemotePCStaticProc>
	{
	}
}
