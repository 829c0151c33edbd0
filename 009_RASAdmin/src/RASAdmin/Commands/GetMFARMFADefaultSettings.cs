using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="description">The Get-RASMFADefaultSettings cmdlet gets MFA Default settings</para>
	/// <example>
	/// <para>Get-RASMFADefaultSettings</para>
	/// <para>(PowerShell) Gets the MFA default settings.</para>
	/// </example>
	/// </summary>
	[OutputType(typeof(MFADefaultSiteSettings))]
	[Cmdlet(VerbsCommon.Get, "RASMFADefaultSettings", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASMFADefaultSettings")]
	public class GetMFADefaultSettingsCommand : RASCmdlet<GetMFADefaultSettingsProcModel, GetMFADefaultSettingsProc>
	{
	}
}
