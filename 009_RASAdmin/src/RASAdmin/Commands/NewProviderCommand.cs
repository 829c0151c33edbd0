using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Processes.ProviderProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Creates a new provider in RAS.</para>
	/// <para type="description">The New-RASProvider cmdlet creates a new provider in RAS with the given parameters.</para>
	/// <example>
	/// <para>New-RASProvider -Type VCenter -Name "My VCenter Server" -ServerName 10.10.12.130 -ServerPort 443 -UseSSL -Username "ras@samp.local" -Password "RasSamp213"</para>
	/// <para>(PowerShell) Creates a new provider with the specified settings.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.New, "RASProvider", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#New-RASProvider", DefaultParameterSetName = "VCenter")]
	[OutputType(typeof(HyperVProvider), typeof(VMwareESXiProvider), typeof(VCenterProvider), typeof(HyperVClusterProvider), typeof(NutanixProvider), typeof(NutanixPCProvider), typeof(ScaleComputingProvider), typeof(AzureProvider), typeof(AVDProvider), typeof(RemotePCDynamicProvider), typeof(RemotePCStaticProvider), typeof(AWSEC2Provider), typeof(CustomProvider))]
	public class NewProviderCommand : RASCmdlet<NewProviderProcModel, NewProviderProc>
	{
	}
}
