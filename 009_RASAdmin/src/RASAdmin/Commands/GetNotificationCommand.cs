using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.NotificationProc;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Gets RAS Notifications in RAS.</para>
	/// <para type="description">The Get-RASNotification cmdlet gets RAS notifications that match the inputted query.</para>
	/// <example>
	/// <para>Get-RASNotification -Type Simple</para>
	/// <para>(PowerShell) Gets all RAS Notifications with the type "Simple".</para>
	/// </example>
	/// <example>
	/// <para>Get-RASNotification -Name "*Notification"</para>
	/// <para>(PowerShell) Get's all RAS Notifications that are ending with "Notification".</para>
	/// </example>
	/// <example>
	/// <para>Get-RASNotification -Id cc3b4d49-8ad7-4dd8-a6ce-ef3179ecfbe7</para>
	/// <para>(PowerShell) Gets the RAS Notification by the specified identifier.</para>
	/// </example>
	/// </summary>
	[OutputType(typeof(Notification))]
	[Cmdlet(VerbsCommon.Get, "RASNotification", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASNotification", DefaultParameterSetName = "Name")]
	public sealed class GetNotificationCommand : RASCmdlet<GetNotificationProcModel, GetNotificationProc>
	{
	}
}
