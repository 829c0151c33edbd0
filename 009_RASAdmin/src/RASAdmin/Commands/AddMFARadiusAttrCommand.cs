using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Adds an individual MFA RADIUS auto condition in RAS.</para>
	/// <para type="description">The Add-RASMFARadiusAttr cmdlet adds new RADIUS auto conditions to a RADIUS authenticator that has been registered in RAS.</para>
	/// <example>
	/// <para>Add-RASMFARadiusAttr -ObjectId e6cd31b2-386d-4ba2-865b-78f65fb7eb12 -AttributeIndex 1 -Header "Service-Type" -Value 16 -Operator "contains" -MethodIndex 1</para>
	/// <para>(PowerShell) Adds a new RADIUS auto condition to a RADIUS authenticator. If the "Service-Type" RADIUS attribute contains value 16, the logon stage "OTP Token" is invoked to verify the code.</para>
	/// </example>
	/// </summary>
	[Cmdlet(VerbsCommon.Add, "RASMFARadiusAttr", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Add-RASMFARadiusAttr")]
	public class AddMFARadiusAttrCommand : RASCmdlet<AddMFARadiusAttrProcModel, AddMFARadiusAttrProc>
	{
	}
}
