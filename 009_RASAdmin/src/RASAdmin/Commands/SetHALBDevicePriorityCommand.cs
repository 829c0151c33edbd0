/*
 * Exposes Set-RASHALBDevicePriority with an empty body; SetHALBDevicePriorityProcModel and
 * SetHALBDevicePriorityProc, given to RASCmdlet, supply its parameters and work, defaulting to the
 * "Name" set.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.HALBProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Set, "RASHALBDevicePriority", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Set-RASHALBDevicePriority", DefaultParameterSetName = "Name")]
    public class SetHALBDevicePriorityCommand : RASCmdlet<SetHALBDevicePriorityProcModel, SetHALBDevicePriorityProc> { }
}
