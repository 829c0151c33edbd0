using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PerformanceProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Invokes the performance monitor in RAS.</para>
	/// <para type="description">The Invoke-RASPerformanceMonitor cmdlet invokes the performance monitor in RAS.</para>
	/// <example>
	/// <para>Invoke-RASPerformanceMonitor -Host "*samp*"</para>
	/// <para>(PowerShell) Invokes the performance monitor for hosts that match the "*samp*" wildcard.</para>
	/// </example>
	/// </summary>
	[OutputType(typeof(string))]
	[Cmdlet(VerbsLifecycle.Invoke, "RASPerformanceMonitor", DefaultParameterSetName = "RetrieveURL", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Invoke-RASPerformanceMonitor")]
	public class InvokePerformanceMonitorCommand : RASCmdlet<InvokePerformanceMonitorProcModel, InvokePerformanceMonitorProc>
	{
	}
}
