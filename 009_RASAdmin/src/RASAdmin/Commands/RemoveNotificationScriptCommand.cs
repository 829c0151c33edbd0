using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.NotificationScriptProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Removes an existing notification script in RAS.</para>
	/// <para type="description">The Remove-RASNotificationScript cmdlet removes an existing notification script log in RAS.</para>
	/// <example>
	/// <para>Remove-RASNotificationScript -Name "VM on failed"</para>
	/// <para>(PowerShell) Removes the specified notification script effectively disabling the notification script.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Remove, "RASNotificationScript", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Remove-RASNotificationScript", DefaultParameterSetName = "Id")]
	public sealed class RemoveNotificationScriptCommand : RASCmdlet<RemoveNotificationScriptProcModel, RemoveNotificationScriptProc>
	{
	}
}
