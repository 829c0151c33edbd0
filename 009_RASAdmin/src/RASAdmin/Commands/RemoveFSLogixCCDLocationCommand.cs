using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASFSLogixCCDLocation", DefaultParameterSetName = "Default-Profile", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Remove-RASFSLogixCCDLocation")]
    public class RemoveFSLogixCCDLocationCommand : RASCmdlet<RemoveFSLogixCCDLocationProcModel, RemoveFSLogixCCDLocationProc>
    {
    }
}
