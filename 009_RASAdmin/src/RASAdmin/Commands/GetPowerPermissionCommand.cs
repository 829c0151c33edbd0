using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PowerPermissionProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// <para type="synopsis">Gets the power permission settings in RAS.</para>
    /// <para type="description">The Get-RASPowerPermission cmdlet gets the power permission in RAS.</para>
    /// <example>
    /// <para>Get-RASPowerPermission</para>
    /// <para>(PowerShell) Gets the current power permissions.</para>
    /// </example>
    /// </summary>
	[Cmdlet(VerbsCommon.Get, "RASPowerPermission", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASPowerPermission")]
	[OutputType(typeof(RASPowerPermission))]
	public class GetPowerPermissionCommand : RASCmdlet<GetPowerPermissionProcModel, GetPowerPermissionProc>
	{
	}
}
