using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Adds credentials to the specified provider in RAS</para>
	/// <para type="description">The Add-RASProviderAdminCredentials cmdlet adds credentials to the specified provider in RAS.</para>
	/// <example>
	/// <para>Add-RASProviderAdminCredentials -Id 6e683931-ae73-45d0-8ce4-c7c1161d033f -User "newUser" -Pass "password" -ParameterSetName "Id"</para>
	/// <para>(PowerShell) Adds admin credentials to the specified provider in RAS.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Add, "RASProviderAdminCredentials", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Add-RASProviderAdminCredential")]
	public class AddProviderAdminCredentialsCommand : RASCmdlet<AddProviderAdminCredentialsProcModel, AddProviderAdminCredentialsProc>
	{
	}
}
