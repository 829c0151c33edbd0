using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.FSLogixProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASFSLogixUser", DefaultParameterSetName = "Default", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASFSLogixUser")]
    [OutputType(typeof(UserFilter[]))]
    public class GetFSLogixUserCommand : RASCmdlet<GetFSLogixUserProcModel, GetFSLogixUserProc>
    {
    }
}
