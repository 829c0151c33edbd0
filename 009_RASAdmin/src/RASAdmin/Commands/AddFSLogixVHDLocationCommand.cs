using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASFSLogixVHDLocation", DefaultParameterSetName = "Default-Profile", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Add-RASFSLogixVHDLocation")]
    public class AddFSLogixVHDLocationCommand : RASCmdlet<AddFSLogixVHDLocationProcModel, AddFSLogixVHDLocationProc>
    {
    }
}
