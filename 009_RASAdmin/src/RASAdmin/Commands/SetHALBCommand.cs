/*
 * Exposes Set-RASHALB with no members of its own; SetHALBProcModel and SetHALBProc, via RASCmdlet,
 * define parameters and behavior under the "Name" set.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Set, "RASHALB", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Set-RASHALB", DefaultParameterSetName = "Name")]
    public class SetHALBCommand : RASCmdlet<SetHALBProcModel, SetHALBProc>
    {
    }
}
