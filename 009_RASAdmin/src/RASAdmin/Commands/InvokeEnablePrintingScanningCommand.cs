using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PrintingScanningProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Enables printing scanning in RAS.</para>
	/// <para type="description">The Invoke-RASEnablePrintingScanning cmdlet enable printing scanning in RAS.</para>
	/// <example>
	/// <para>Invoke-RASEnablePrintingScanning</para>
	/// <para>(PowerShell) Enables printing scanning.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsLifecycle.Invoke, "RASEnablePrintingScanning", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Invoke-RASEnablePrintingScanning")]
	public class InvokeEnablePrintingScanningCommand : RASCmdlet<InvokeEnablePrintingScanningProcModel, InvokeEnablePrintingScanningProc>
	{
	}
}
