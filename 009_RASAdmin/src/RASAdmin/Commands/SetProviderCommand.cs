using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Applies changes to an existing provider in RAS.</para>
	/// <para type="description">The Set-RASProvider cmdlet applies changes to an existing provider configuration provider in RAS.</para>
	/// <exact-example>
	/// <para>Set-RASProvider -Name "My VCenter Server" -NewName "Backup ESXi Server" -ServerName 10.10.12.130 -ServerPort 50 -UseSSL</para>
	/// <para>(PowerShell) Updates the provider with the new settings.</para>
	/// </exact-example>
	/// </summary>
	[Cmdlet(VerbsCommon.Set, "RASProvider", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Set-RASProvider", DefaultParameterSetName = "Name")]
	public class SetProviderCommand : RASCmdlet<SetProviderProcModel, SetProviderProc>
	{
	}
}
