using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PerformanceSettingsProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Sets the performance monitor settings in RAS.</para>
	/// <para type="description">The Set-RASPerformanceMonitorSettings cmdlet set's the performance monitor settings in RAS.</para>
	/// <example>
	/// <para>Set-RASPerformanceMonitorSettings -Enabled $True</para>
	/// <para>(PowerShell) Enables the performance monitor.</para>
	/// <para>Only the Enabled performance monitor setting will be changed, all other settings will remain the same.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Set, "RASPerformanceMonitorSettings", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Set-RASPerformanceMonitorSettings")]
	public class SetPerformanceMonitorSettingsCommand : RASCmdlet<SetPerformanceMonitorSettingsProcModel, SetPerformanceMonitorSettingsProc>
	{
	}
}
