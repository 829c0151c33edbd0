using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.NotificationScriptProc;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Gets RAS Notification scripts in RAS.</para>
	/// <para type="description">The Get-RASNotificationScript cmdlet gets RAS notification scripts that match the inputted query.</para>
	/// <example>
	/// <para>Get-RASNotificationScript -Type Simple</para>
	/// <para>(PowerShell) Gets all RAS Notification scripts with the type "Simple".</para>
	/// </example>
	/// <example>
	/// <para>Get-RASNotificationScript -Name "*Notification"</para>
	/// <para>(PowerShell) Get's all RAS Notification scripts that are ending with "Notification".</para>
	/// </example>
	/// <example>
	/// <para>Get-RASNotificationScript -Id cc3b4d49-8ad7-4dd8-a6ce-ef3179ecfbe7</para>
	/// <para>(PowerShell) Gets the RAS Notification script by the specified identifier.</para>
	/// </example>
	/// </summary>
	[OutputType(typeof(NotificationScript))]
	[Cmdlet(VerbsCommon.Get, "RASNotificationScript", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASNotificationScript", DefaultParameterSetName = "Name")]
	public sealed class GetNotificationScriptCommand : RASCmdlet<GetNotificationScriptProcModel, GetNotificationScriptProc>
	{
	}
}
