/*
 * Registers a Remove cmdlet for CmdInfo.Session.Noun with no default parameter set. It inherits
 * all behaviour from RASCmdlet over RemoveSessionProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SessionProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Remove,
        RASStorage.CmdletPrefix + CmdInfo.Session.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Remove-RASSession")]
    public class RemoveSessionCommand : RASCmdlet<RemoveSessionProcModel, RemoveSessionProc>
    {
    }
}
