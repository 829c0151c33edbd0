using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.OverwriteSupportActionsProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Gets the Support actions configured in RAS.</para>
	/// <para type="description">The Get-RASOverwriteSupportActions cmdlet gets the configured support actions in RAS.</para>
	/// <example>
	/// <para>Get-RASOverwriteSupportActions</para>
	/// <para>(PowerShell) Retrieves the currently configured Support actions.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Get, "RASOverwriteSupportActions", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASOverwriteSupportActions")]
	[OutputType(typeof(OverwriteSupportActions))]
	public class GetOverwriteSupportActionsCommand : RASCmdlet<GetOverwriteSupportActionsProcModel, GetOverwriteSupportActionsProc>
	{
	}
}
