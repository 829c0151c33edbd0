using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASFSLogixVHDLocation", DefaultParameterSetName = "Default", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASFSLogixVHDLocation")]
    [OutputType(typeof(string[]))]
    public class GetFSLogixVHDLocationCommand : RASCmdlet<GetFSLogixVHDLocationProcModel, GetFSLogixVHDLocationProc>
    {
    }
}
