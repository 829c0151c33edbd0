using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASFSLogixUser", DefaultParameterSetName = "Default-Profile", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Remove-RASFSLogixUser")]
    public class RemoveFSLogixUserCommand : RASCmdlet<RemoveFSLogixUserProcModel, RemoveFSLogixUserProc>
    {
    }
}
