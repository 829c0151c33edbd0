using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;
using RASAdminEngine.Core.OutputModels.Provider;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Checks if the credentials are working for the specified AVD provider in CostInsights.</para>
	/// <para type="description">The Invoke-RASCostInsightsCheckCredentials cmdlet Checks if the credentials are working for the specified AVD provider in CostInsights.</para>
	/// <example>
	/// <para>Invoke-RASCostInsightsCheckCredentials</para>
	/// <para>(PowerShell) Checks if the credentials are working for the specified AVD provider in CostInsights.</para>
	/// </example>
	/// </summary>
	[OutputType(typeof(Provider))]
	[Cmdlet(VerbsLifecycle.Invoke, "RASCostInsightsCheckCredentials", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Invoke-RASCostInsightsCheckCredentials")]
	public class InvokeCostInsightsCheckCredentialsCommand : RASCmdlet<InvokeCostInsightsCheckCredentialsProcModel, InvokeCostInsightsCheckCredentialsProc>
	{
	}
}
