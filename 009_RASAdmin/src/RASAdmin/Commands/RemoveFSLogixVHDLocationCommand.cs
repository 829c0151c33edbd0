using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASFSLogixVHDLocation", DefaultParameterSetName = "Default-Profile", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Remove-RASFSLogixVHDLocation")]
    public class RemoveFSLogixVHDLocationCommand : RASCmdlet<RemoveFSLogixVHDLocationProcModel, RemoveFSLogixVHDLocationProc>
    {
    }
}
