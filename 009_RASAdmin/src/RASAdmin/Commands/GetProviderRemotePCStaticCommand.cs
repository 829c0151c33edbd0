using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ProviderProc;
using RASAdminEngine.Core.OutputModels.Provider;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Gets the hosts in the Remote PC Static Provider in RAS.</para>
	/// <para type="description">The Get-RASProviderRemotePCStatic cmdlet gets hosts in the Remote PC Static Provider in RAS that match given a ID.</para>
	/// <example>
	/// <para>Get-RASProviderRemotePCStatic - Id "9193710b - 89ba - 43c6 - 83b7 - 8618f5b9b513" -ComputerName "*Host*name*"</para>
	/// <para>(PowerShell) Get's all RemotePC Static hosts with the specified ID that start with "Host", end with "name", and contains "*" in the middile.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Get, "RASProviderRemotePCStatic",DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASProviderRemotePCStatic")]
	[OutputType(typeof(RemotePCStatic[]))]
	public class GetProviderRemotePCStaticCommand : RASCmdlet<GetProviderRemotePCStaticProcModel, GetProviderRemotePCStaticProc>
	{
	}
}
