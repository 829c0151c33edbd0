/*
 * Declares Get-RASCriteriaSecurityPrincipal with no members of its own.
 * GetCriteriaSecurityPrincipalProc does the work, and RASCmdlet unrolls an array result of
 * SecurityPrincipalCriteriaEntry into one pipeline object per entry, with Id as the default
 * parameter set.
 */
using RASAdmin.Attributes;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Core.Interfaces;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASCriteriaSecurityPrincipal", HelpUri = "https://download.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASCriteriaSecurityPrincipal", DefaultParameterSetName = "Id")]
    [OutputType(typeof(SecurityPrincipalCriteriaEntry[]))]
    public class GetCriteriaSecurityPrincipalCommand : RASCmdlet<GetCriteriaSecurityPrincipalProcModel, GetCriteriaSecurityPrincipalProc>
    {
    }
}
