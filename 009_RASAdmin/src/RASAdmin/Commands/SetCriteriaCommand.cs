/*
 * Declares Set-RASCriteria with no members of its own: SetCriteriaProcModel supplies the
 * parameters, SetCriteriaProc does the work, and RASCmdlet handles binding, execution and errors,
 * with Id as the default set.
 */
using RASAdmin.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.Interfaces;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Set, "RASCriteria", HelpUri = "https://download.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASCriteria", DefaultParameterSetName = "Id")]
    public class SetCriteriaCommand : RASCmdlet<SetCriteriaProcModel, SetCriteriaProc>
    {
    }
}
