using System.Management.Automation;
using RASAdminEngine.Processes.NotificationScriptProc;
using RASAdminEngine.Core.OutputModels;
using RASAdmin.Helpers;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Creates a new RAS notification script in RAS.</para>
	/// <para type="description">The New-RASNotificationScript cmdlet creates a new RAS notification script log in RAS with the given.</para>
	/// <example>
	/// <para>New-RASNotificationScript -Name "VM on failed" -EventType Warning</para>
	/// <para>(PowerShell) Creates a new RAS notification script log with the specified settings.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.New, "RASNotificationScript", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#New-RASNotificationScript", DefaultParameterSetName = "Name")]
	[OutputType(typeof(NotificationScript))]
	public sealed class NewNotificationScriptCommand : RASCmdlet<NewNotificationScriptProcModel, NewNotificationScriptProc>
	{
	}
}
