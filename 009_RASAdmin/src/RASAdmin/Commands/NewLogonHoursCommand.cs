/*
 * Exposes New-RASLogonHours with all members inherited from RASCmdlet. Name is the default
 * parameter set, and OutputType declares the LogonHours object that is created.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.LogonHoursProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.New, "RASLogonHours", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#New-RASLogonHours", DefaultParameterSetName = "Name")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.LogonHours))]
    public class NewLogonHoursCommand : RASCmdlet<NewLogonHoursProcModel, NewLogonHoursProc>
    {
    }
}
