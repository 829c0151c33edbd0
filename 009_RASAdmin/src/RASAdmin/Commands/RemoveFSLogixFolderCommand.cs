using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASFSLogixFolder", DefaultParameterSetName = "Default-Profile", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Remove-RASFSLogixFolder")]
    public class RemoveFSLogixFolderCommand : RASCmdlet<RemoveFSLogixFolderProcModel, RemoveFSLogixFolderProc>
    {
    }
}
