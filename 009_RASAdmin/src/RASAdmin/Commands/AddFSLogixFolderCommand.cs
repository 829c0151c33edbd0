using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASFSLogixFolder", DefaultParameterSetName = "Default-Profile", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Add-RASFSLogixFolder")]
    public class AddFSLogixFolderCommand : RASCmdlet<AddFSLogixFolderProcModel, AddFSLogixFolderProc>
    {
    }
}
