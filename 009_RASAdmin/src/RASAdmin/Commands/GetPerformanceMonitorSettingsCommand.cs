using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PerformanceSettingsProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Gets the performance monitor settings in RAS.</para>
	/// <para type="description">The Get-RASPerformanceMonitorSettings cmdlet get's the performance monitor settings in RAS.</para>
	/// <example>
	/// <para>Get-RASPerformanceMonitorSettings</para>
	/// <para>(PowerShell) Gets all of the performance monitor settings.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Get, "RASPerformanceMonitorSettings", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASPerformanceMonitorSettings")]
	[OutputType(typeof(PerformanceMonitorSettings))]
	public class GetPerformanceMonitorSettingsCommand : RASCmdlet<GetPerformanceMonitorSettingsProcModel, GetPerformanceMonitorSettingsProc>
	{
	}
}
