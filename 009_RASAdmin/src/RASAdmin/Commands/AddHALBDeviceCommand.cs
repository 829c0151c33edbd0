/*
 * Exposes Add-RASHALBDevice with an empty body, so AddHALBDeviceProcModel and AddHALBDeviceProc,
 * passed to RASCmdlet, supply its parameters and work.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.HALBProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Add, "RASHALBDevice", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Add-RASHALBDevice", DefaultParameterSetName = "Name")]
    public class AddHALBDeviceCommand : RASCmdlet<AddHALBDeviceProcModel, AddHALBDeviceProc> { }
}
