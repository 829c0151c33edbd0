using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASFSLogix", DefaultParameterSetName = "Default-Profile", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Set-RASFSLogix")]   
    public class SetFSLogixCommand : RASCmdlet<SetFSLogixProcModel, SetFSLogixProc>
    {
    }
}
