using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;
using RASAdminEngine.Core.OutputModels.Provider;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Gets credentials for the specified provider in RAS.</para>
	/// <para type="description">The Get-RASProviderAdminCredentials cmdlet gets credential for the given provider in RAS.</para>
	/// <example>
	/// <para>Get-RASProviderAdminCredentials -Id 6e683931-ae73-45d0-8ce4-c7c1161d033f-ParameterSetName "Id"</para>
	/// <para>(PowerShell) Gets admin credentials of the specified provider in RAS.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Get, "RASProviderAdminCredentials", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASProviderAdminCredential")]
	[OutputType(typeof(AdminCredential[]))]
	public class GetProviderAdminCredentialsCommand : RASCmdlet<GetProviderAdminCredentialsProcModel, GetProviderAdminCredentialsProc>
	{
	}
}
