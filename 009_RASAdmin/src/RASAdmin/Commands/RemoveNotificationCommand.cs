using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.NotificationProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Removes an existing notification in RAS.</para>
	/// <para type="description">The Remove-RASNotification cmdlet removes an existing notification log in RAS.</para>
	/// <example>
	/// <para>Remove-RASNotification -Name "VM on failed"</para>
	/// <para>(PowerShell) Removes the specified notification effectively disabling the notification.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Remove, "RASNotification", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Remove-RASNotification", DefaultParameterSetName = "Id")]
	public sealed class RemoveNotificationCommand : RASCmdlet<RemoveNotificationProcModel, RemoveNotificationProc>
	{
	}
}
