/*
 * Exposes Remove-RASHALBDevice with an empty body; RemoveHALBDeviceProcModel and
 * RemoveHALBDeviceProc, passed to RASCmdlet, do the work, defaulting to the "Name" set.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Remove, "RASHALBDevice", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Remove-RASHALBDevice", DefaultParameterSetName = "Name")]
    public class RemoveHALBDeviceCommand : RASCmdlet<RemoveHALBDeviceProcModel, RemoveHALBDeviceProc> { }
}
