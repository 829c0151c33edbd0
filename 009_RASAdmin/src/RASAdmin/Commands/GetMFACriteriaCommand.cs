using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
	/// <summary>
	/// <para type="synopsis">Gets MFA Criterias in RAS.</para>
	/// <para type="description">The Get-RASMFACriteria cmdlet gets criterias for MFA stage.</para>
	/// <example>
	/// <para>Get-RASMFACriteria -Name "* criteria"</para>
	/// <para>(PowerShell) Get's all MFA criterias that are ending with " criteria".</para>
	/// </example>
	/// <example>
	/// <para>Get-RASMFACriteria</para>
	/// <para>(PowerShell) Gets all MFA criterias.</para>
	/// </example>
	/// </summary>
	[OutputType(typeof(MFACriteria))]
	[Cmdlet(VerbsCommon.Get, "RASMFACriteria", HelpUri = "https://docs.example/ras/v21/powershell/RASAdmin/index.html#Get-RASMFACriteria", DefaultParameterSetName = "Name")]
	public class GetMFACriteriaCommand: RASCmdlet<GetMFACriteriaProcModel, GetMFACriteriaProc>
	{
	}
}
