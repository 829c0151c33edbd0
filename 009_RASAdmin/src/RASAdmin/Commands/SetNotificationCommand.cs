using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.NotificationProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// <para type="synopsis">Applies changes to an existing RAS Notification.</para>
    /// <para type="description">The Set-RASNotification cmdlet applies changes to an existing RAS notification.</para>
    /// <example>
    /// <para>Set-RASNotification -Name "VM on failed" -Enabled $true -RetryInterval 60</para>
    /// <para>(PowerShell) Updates the specified notification with the new settings.</para>
    /// </example>
    /// </summary>
	[Cmdlet(VerbsCommon.Set, "RASNotification", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Set-RASNotification", DefaultParameterSetName = "Id")]
	public sealed class SetNotificationCommand : RASCmdlet<SetNotificationProcModel, SetNotificationProc>
	{
	}
}
