/*
 * Exposes Get-RASMFARadiusAutoCondition with no code of its own; RASCmdlet supplies the behaviour.
 * Name is the default parameter set, and OutputType declares MFARadiusAutoConditions.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASMFARadiusAutoCondition", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASMFARadiusAutoCondition", DefaultParameterSetName = "Name")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.MFA.MFARadiusAutoConditions))]
    public class GetMFARadiusAutoConditionCommand : RASCmdlet<GetMFARadiusAutoConditionProcModel, GetMFARadiusAutoConditionProc>
    {
    }
}
