using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASFSLogixCCDLocation", DefaultParameterSetName = "Default", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASFSLogixCCDLocation")]
    [OutputType(typeof(string[]))]
    public class GetFSLogixCCDLocationCommand : RASCmdlet<GetFSLogixCCDLocationProcModel, GetFSLogixCCDLocationProc>
    {
    }
}
