using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Get RADIUS auto condition in RAS.</para>
	/// <para type="description">The Get-RASMFARadiusAttr cmdlet gets the RADIUS auto conditions that have been added to the RADIUS Authenticator in RAS.</para>
	/// <example>
	/// <para>Get-RASMFARadiusAttr -Name "my auth"</para>
	/// <para>(PowerShell) Get all auto conditions that are added to the "my auth" RADIUS authenticator.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Get, "RASMFARadiusAttr", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASMFARadiusAttr", DefaultParameterSetName = "Name")]
	[OutputType(typeof(MFARadiusAttr))]
	public class GetMFARadiusAttrCommand : RASCmdlet<GetMFARadiusAttrProcModel, GetMFARadiusAttrProc>
	{
	}
}
