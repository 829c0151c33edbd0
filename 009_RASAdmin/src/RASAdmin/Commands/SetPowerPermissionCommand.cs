using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PowerPermissionProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Sets the power permission settings in RAS.</para>
	/// <para type="description">The Set-RASPowerPermission cmdlet sets the power permission in RAS.</para>
	/// <example>
	/// <para>Set-RASPowerPermission -EnableCostOptimization $True -EnableCostInsights $True</para>
	/// <para>(PowerShell) Enables EnableCostOptimization and EnableCostInsights.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Set, "RASPowerPermission", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Set-RASPowerPermission")]
	public class SetPowerPermissionCommand : RASCmdlet<SetPowerPermissionProcModel, SetPowerPermissionProc>
	{
	}
}
