using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASFSLogixFolderExclusion", DefaultParameterSetName = "Default-Profile", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Set-RASFSLogixFolderExclusion")]
    public class SetFSLogixFolderExclusionCommand : RASCmdlet<SetFSLogixFolderExclusionProcModel, SetFSLogixFolderExclusionProc>
    {
    }
}
