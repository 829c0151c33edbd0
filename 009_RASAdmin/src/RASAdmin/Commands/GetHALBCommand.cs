/*
 * Exposes Get-RASHALB with no members of its own; RASCmdlet pairs GetHALBProcModel with
 * GetHALBProc to carry out the call.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using System.Collections.Generic;
using System.Management.Automation;
using RASAdminEngine.Processes;

namespace RASAdmin.Commands
{
    /// <summary>
    /// OutputType declares both one HALBSettings and a List of them.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASHALB", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASHALB", DefaultParameterSetName = "Name")]
    [OutputType(typeof(List<HALBSettings>), typeof(HALBSettings))]
    public class GetHALBCommand : RASCmdlet<GetHALBProcModel, GetHALBProc>
    {
    }
}
