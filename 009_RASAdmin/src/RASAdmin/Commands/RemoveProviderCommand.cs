using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Removes an existing provider in RAS.</para>
	/// <para type="description">The Remove-RASProvider cmdlet removes an existing provider configuration in RAS.</para>
	/// <example>
	/// <para>Remove-RASProvider -Name "My ESXi Server"</para>
	/// <para>(PowerShell) Deletes the specified provider configuration in RAS.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Remove, "RASProvider", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Remove-RASProvider", DefaultParameterSetName = "Id")]
	public class RemoveProviderCommand : RASCmdlet<RemoveProviderProcModel, RemoveProviderProc>
	{
	}
}
