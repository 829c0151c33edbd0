using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASFSLogixUser", DefaultParameterSetName = "Default-Profile", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Add-RASFSLogixUser")]
    public class AddFSLogixUserCommand : RASCmdlet<AddFSLogixUserProcModel, AddFSLogixUserProc>
    {
    }
}
