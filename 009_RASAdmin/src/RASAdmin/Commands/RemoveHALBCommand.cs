/*
 * Exposes Remove-RASHALB with an empty body; RemoveHALBProcModel and RemoveHALBProc, passed to
 * RASCmdlet, do the work, defaulting to the "Name" parameter set.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Remove, "RASHALB", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Remove-RASHALB", DefaultParameterSetName = "Name")]
    public class RemoveHALBCommand : RASCmdlet<RemoveHALBProcModel, RemoveHALBProc> { }
}
