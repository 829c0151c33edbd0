using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.ProviderSystemInfo;
using RASAdminEngine.Processes.ProviderProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Gets provider status in RAS.</para>
	/// <para type="description">The Get-RASProviderStatus cmdlet retrieves the provider host status of the specified id.</para>
	/// <example>
	/// <para>Get-RASProviderStatus</para>
	/// <para>(PowerShell) Gets all provider statuses.</para>
	/// </example>
	/// <example>
	/// <para>Get-RASProviderStatus -Name "Server*"</para>
	/// <para>(PowerShell) Gets all providers statuses that starts with the text of "Server".</para>
	/// </example>
	/// <example>
	/// <para>Get-RASProviderStatus -HostKey "ESXi_40-16.samp.local:443.esxi" -AppName "Microsoft.MicrosoftSolitaireCollection.138.0.8.0.8232PXXPFNF3_8wekyb3d8bbwe"</para>
	/// <para>(PowerShell) Gets all the provider hosts that have the inputted host key and application name.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Get, "RASProviderStatus", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASProviderStatus", DefaultParameterSetName = "Server")]
	[OutputType(typeof(ProviderSysInfo), typeof(ProviderSysInfoHost), typeof(ProviderSysInfoHostApp))]
	public class GetProviderStatusCommand : RASCmdlet<GetProviderStatusProcModel, GetProviderStatusProc>
	{
	}
}
