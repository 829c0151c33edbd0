/*
 * Exposes Remove-RASLogonHours as an empty RASCmdlet subclass. Ambiguous parameters resolve to the
 * Name set, and no output type is declared.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.LogonHoursProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Remove, "RASLogonHours", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASLogonHours", DefaultParameterSetName = "Name")]
    public class RemoveLogonHoursCommand : RASCmdlet<RemoveLogonHoursProcModel, RemoveLogonHoursProc>
    {
    }
}
