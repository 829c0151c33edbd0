using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Deletes an individual MFA RADIUS auto condition in RAS.</para>
	/// <para type="description">The Remove-RASMFARadiusAutoCondition cmdlet deletes a RADIUS auto condition that has been configured in RAS.</para>
	/// <example>
	/// <para>Remove-RASMFARadiusAutoCondition -Id e6cd31b2-386d-4ba2-865b-78f65fb7eb12 -AttributeIndex 2</para>
	/// <para>(PowerShell) Removes the second RADIUS auto condition that belongs to the 'my auth' RADIUS authenticator.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Remove, "RASMFARadiusAutoCondition", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Remove-RASMFARadiusAutoCondition")]
	public class RemoveMFARadiusAutoConditionCommand : RASCmdlet<RemoveMFARadiusAutoConditionProcModel, RemoveMFARadiusAutoConditionProc>
	{
	}
}
