using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.OverwriteSupportActionsProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Sets the Support actions configured in RAS.</para>
	/// <para type="description">The Set-RASOverwriteSupportActions cmdlet configures the Support actions in RAS.</para>
	/// <example>
	/// <para>Set-RASOverwriteSupportActions -ShowUserNameEnabled $false -ShowUserSessionRDPEnabled $false -ShowSendMessageEnabled $false -PrintingLogEnabled $false -SecurePCEnabled $false</para>
	/// <para>(PowerShell) Disables the specified Support actions in RAS.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Set, "RASOverwriteSupportActions", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Set-RASOverwriteSupportActions")]
	[OutputType(typeof(OverwriteSupportActions))]
	public class SetOverwriteSupportActionsCommand : RASCmdlet<SetOverwriteSupportActionsProcModel, SetOverwriteSupportActionsProc>
	{
	}
}
