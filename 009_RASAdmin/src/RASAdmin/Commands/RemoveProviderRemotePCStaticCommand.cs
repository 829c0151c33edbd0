using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Removes a host in the Remote PC Static Provider from RAS.</para>
	/// <para type="description">The Remove-RASProviderRemotePCStatic cmdlet removes a host in the Remote PC Static Provider from RAS.</para>
	/// <example>
	/// <para>Remove-RASProviderRemotePCStatic -Id 4683caf5-f036-48c3-afc2-14d8cb328b30 -HostId "d1558322-8aa0-4fc4-ab82-68b4e0eb21cf"</para>
	/// <para>(PowerShell) Removes a host in the Remote PC Static Provider from RAS</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Remove, "RASProviderRemotePCStatic",DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Remove-RASProviderRemotePCStatic")]
	public class RemoveProviderRemotePCStaticCommand : RASCmdlet<RemoveProviderRemotePCStaticProcModel, RemoveProviderRemotePCStaticProc>
	{
	}
}
