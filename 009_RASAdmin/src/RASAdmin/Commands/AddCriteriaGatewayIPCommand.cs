/*
 * Declares Add-RASCriteriaGatewayIP with no members of its own: AddCriteriaGatewayIPProcModel
 * supplies the parameters, AddCriteriaGatewayIPProc does the work, and RASCmdlet handles binding,
 * execution and errors.
 */
using RASAdmin.Attributes;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Add, "RASCriteriaGatewayIP", HelpUri = "https://download.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Add-RASCriteriaGatewayIP", DefaultParameterSetName = "Id")]
    public class AddCriteriaGatewayIPCommand : RASCmdlet<AddCriteriaGatewayIPProcModel, AddCriteriaGatewayIPProc>
    {
    }
}
