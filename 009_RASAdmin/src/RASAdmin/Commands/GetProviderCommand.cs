using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Processes.ProviderProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Gets the provider in RAS.</para>
	/// <para type="description">The Get-RASProvider cmdlet retrieves the provider that matches the inputted query.</para>
	/// <example>
	/// <para>Get-RASProvider -Type VCenter</para>
	/// <para>(PowerShell) Gets all VCenter type providers.</para>
	/// </example>
	/// <example>
	/// <para>Get-RASProvider -Name My* -Type RemotePCStatic</para>
	/// <para>(PowerShell) Get's all RemotePC Static providers that have start with the text "My".</para>
	/// </example>
	/// <example>
	/// <para>Get-RASProvider -Id cc3b4d49-8ad7-4dd8-a6ce-ef3179ecfbe7</para>
	/// <para>(PowerShell) Gets the provider by the specified identifier.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Get, "RASProvider", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASProvider", DefaultParameterSetName = "Name")]
	[OutputType(typeof(HyperVProvider), typeof(VMwareESXiProvider), typeof(VCenterProvider), typeof(HyperVClusterProvider), typeof(NutanixProvider), typeof(NutanixPCProvider), typeof(ScaleComputingProvider), typeof(AzureProvider), typeof(AVDProvider), typeof(RemotePCDynamicProvider), typeof(RemotePCStaticProvider), typeof(AWSEC2Provider), typeof(CustomProvider))]
	public class GetProviderCommand : RASCmdlet<GetProviderProcModel, GetProviderProc>
	{
	}
}
