/*
 * Declares Get-RASCriteriaGatewayIP with no members of its own. GetCriteriaGatewayIPProc does the
 * work, and RASCmdlet unrolls an array result of GatewayCriteriaEntry into one pipeline object per
 * entry.
 */
using RASAdmin.Attributes;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Core.Interfaces;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASCriteriaGatewayIP", HelpUri = "https://download.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASCriteriaGatewayIP", DefaultParameterSetName = "Id")]
    [OutputType(typeof(GatewayCriteriaEntry[]))]
    public class GetCriteriaGatewayIPCommand : RASCmdlet<GetCriteriaGatewayIPProcModel, GetCriteriaGatewayIPProc>
    {
    }
}
