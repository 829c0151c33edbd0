using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;
namespace RASAdmin.Commands
{
	/// <summary>
	///<para type="synopsis">Removes admin credentials to the specified provider in RAS.</para>
	///<para type="description">The Remove-RASProviderAdminCredentials cmdlet remvoes admin credentials from the specified provider in RAS.</para>
	///<example>
	///<para>Remove-RASProviderAdminCredentials -Id 6e683931-ae73-45d0-8ce4-c7c1161d033f-ParameterSetName "Id"</para>
	///<para>(PowerShell) Removes admin credentials to the specified provider in RAS.</para>
	///</example>
	/// </summary>
	[Cmdlet(VerbsCommon.Remove, "RASProviderAdminCredentials",DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Remove-RASProviderAdminCredential")]
	public class RemoveProviderAdminCredentialsCommand : RASCmdlet<RemoveProviderAdminCredentialsProcModel, RemoveProviderAdminCredentialsProc>
	{
	}
}
