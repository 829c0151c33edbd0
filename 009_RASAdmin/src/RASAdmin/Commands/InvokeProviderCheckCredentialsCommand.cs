using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;
using RASAdminEngine.Core.OutputModels.Provider;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Checks if the credentials are working for the specified provider in RAS.</para>
	/// <para type="description">The Invoke-RASProviderCheckCredentials cmdlet Checks if the credentials are working for the specified provider in RAS.</para>
	/// <example>
	/// <para>Invoke-RASProviderCheckCredentials -Name Provider</para>
	/// <para>(PowerShell) Checks if the credentials are working for the specified provider in RAS.</para>
	/// </example>
	/// </summary>
	[OutputType(typeof(Provider))]
	[Cmdlet(VerbsLifecycle.Invoke, "RASProviderCheckCredentials", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Invoke-RASProviderCheckCredentials")]
	public class InvokeProviderCheckCredentialsCommand : RASCmdlet<InvokeProviderCheckCredentialsProcModel, InvokeProviderCheckCredentialsProc>
	{
	}
}
