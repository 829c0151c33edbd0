/*
 * Declares Get-RASCriteria with no members of its own. GetCriteriaProcModel supplies the
 * parameters and GetCriteriaProc does the work, and the declared output is PubItemCriteria,
 * ClientPolicyCriteria or MFACriteria objects.
 */
using RASAdmin.Attributes;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using RASAdmin.Helpers;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.Interfaces;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASCriteria", HelpUri = "https://download.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASCriteria", DefaultParameterSetName = "Id")]
    [OutputType(typeof(PubItemCriteria), typeof(ClientPolicyCriteria), typeof(MFACriteria))]
    public class GetCriteriaCommand : RASCmdlet<GetCriteriaProcModel, GetCriteriaProc>
    {
    }
}
