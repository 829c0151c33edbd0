using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Applies changes to a host in the Remote PC Static Provider in RAS.</para>
	/// <para type="description">The Set-RASProviderRemotePCStatic cmdlet applies changes to a host in the Remote PC Static Provider in RAS.</para>
	/// <example>
	/// <para>Set-RASProviderRemotePCStatic -Id 4683caf5-f036-48c3-afc2-14d8cb328b30 -HostId "d1558322-8aa0-4fc4-ab82-68b4e0eb21cf" -Enabled $true</para>
	/// <para>(PowerShell) Updates the specified provider host with the given setting</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Set, "RASProviderRemotePCStatic",DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Set-RASProviderRemotePCStatic")]
	public class SetProviderRemotePCStaticCommand : RASCmdlet<SetProviderRemotePCStaticProcModel, SetProviderRemotePCStaticProc>
	{
	}
}
