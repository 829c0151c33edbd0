using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Adds or Overrites credentials to the specified provider in RAS.</para>
	/// <para type="description">The Set-RASProviderAdminCredentials cmdlet Adds or Overrites credentials to the specified provider in RAS.</para>
	/// <example>
	/// <para>Set-RASProviderAdminCredentials -Id 6e683931-ae73-45d0-8ce4-c7c1161d033f -User "user" -Pass "password" -ParameterSetName "Id"</para>
	/// <para>(PowerShell) Adds or Overrites admin credentials to the specified provider in RAS.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Set, "RASProviderAdminCredentials", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Add-RASProviderAdminCredential")]
	public class SetProviderAdminCredentialsCommand : RASCmdlet<SetProviderAdminCredentialsProcModel, SetProviderAdminCredentialsProc>
	{
	}
}
