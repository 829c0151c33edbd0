using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;
using RASAdminEngine.Processes.FSLogixProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASFSLogixFolder", DefaultParameterSetName = "Default", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASFSLogixFolder")]
    [OutputType(typeof(string[]), typeof(FolderExclusion[]))]
    public class GetFSLogixFolderCommand : RASCmdlet<GetFSLogixFolderProcModel, GetFSLogixFolderProc>
    {
    }
}
