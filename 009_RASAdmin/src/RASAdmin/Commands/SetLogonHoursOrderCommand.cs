/*
 * Exposes Set-RASLogonHoursOrder through an empty class over RASCmdlet. It falls back to the Id
 * set, unlike Set-RASLogonHours, which uses Name.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.LogonHoursProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Set, "RASLogonHoursOrder", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASLogonHoursOrder", DefaultParameterSetName = "Id")]
    public class SetLogonHoursOrderCommand : RASCmdlet<SetLogonHoursOrderProcModel, SetLogonHoursOrderProc>
    {
    }
}
