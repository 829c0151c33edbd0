using System.Management.Automation;
using RASAdminEngine.Processes.NotificationProc;
using RASAdminEngine.Core.OutputModels;
using RASAdmin.Helpers;
namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Creates a new RAS notification in RAS.</para>
	/// <para type="description">The New-RASNotification cmdlet creates a new RAS notification in RAS with the given parameters.</para>
	/// <example>
	/// <para>New-RASNotification -Name "VM on failed" -EventType Warning</para>
	/// <para>(PowerShell) Creates a new RAS notification with the specified settings.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.New, "RASNotification", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#New-RASNotification", DefaultParameterSetName = "Name")]
	[OutputType(typeof(Notification))]
	public sealed class NewNotificationCommand : RASCmdlet<NewNotificationProcModel, NewNotificationProc>
	{
	}
}
