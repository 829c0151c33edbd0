/*
 * Exposes Get-RASLogonHours through an empty class that inherits from RASCmdlet. Ambiguous input
 * binds to the Name set, and OutputType declares a LogonHours result.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.LogonHoursProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASLogonHours", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASLogonHours", DefaultParameterSetName = "Name")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.LogonHours))]
    public class GetLogonHoursCommand : RASCmdlet<GetLogonHoursProcModel, GetLogonHoursProc>
    {
    }
}
