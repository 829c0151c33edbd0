/*
 * Exposes Get-RASHALBDevice with an empty body; its parameters and result come from
 * GetHALBDeviceProcModel and GetHALBDeviceProc via RASCmdlet.
 */
using System.Collections.Generic;
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;

namespace RASAdmin.Commands
{
    /// <summary>
    /// OutputType lists both a single HALBDevice and a List of them.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASHALBDevice", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASHALBDevice", DefaultParameterSetName = "Name")]
    [OutputType(typeof(HALBDevice), typeof(List<HALBDevice>))]
    public class GetHALBDeviceCommand : RASCmdlet<GetHALBDeviceProcModel, GetHALBDeviceProc> { }
}
