/*
 * Exposes Get-RASHALBStatus, with behaviour inherited from RASCmdlet. OutputType advertises an
 * array of HALBVirtualServerStatus, which PowerShell treats as metadata and does not enforce.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.HALBProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASHALBStatus", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASHALBStatus")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.HALBVirtualServerStatus[]))]
    public class GetHALBStatusCommand : RASCmdlet<GetHALBStatusProcModel, GetHALBStatusProc>
    {
    }
}
