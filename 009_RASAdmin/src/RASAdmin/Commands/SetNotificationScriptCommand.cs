using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.NotificationScriptProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// <para type="synopsis">Applies changes to an existing RAS Notification Script.</para>
    /// <para type="description">The Set-RASNotificationScript cmdlet applies changes to an existing RAS notification script.</para>
    /// <example>
    /// <para>Set-RASNotificationScript -Name "VM on failed" -Enabled $true -RetryInterval 60</para>
    /// <para>(PowerShell) Updates the specified notification script with the new settings.</para>
    /// </example>
    /// </summary>
	[Cmdlet(VerbsCommon.Set, "RASNotificationScript", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Set-RASNotificationScript", DefaultParameterSetName ="Id")]
	public sealed class SetNotificationScriptCommand : RASCmdlet<SetNotificationScriptProcModel, SetNotificationScriptProc>
	{
	}
}
