/*
 * Exposes New-RASHALB, leaving parameters and execution to NewHALBProcModel and NewHALBProc
 * through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.HALBProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Unlike the other HALB cmdlets here, no DefaultParameterSetName is given.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASHALB", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#New-RASHALB")]
    [OutputType(typeof(HALBSettings))]
    public class NewHALBCommand : RASCmdlet<NewHALBProcModel, NewHALBProc>
        {
        }
}
