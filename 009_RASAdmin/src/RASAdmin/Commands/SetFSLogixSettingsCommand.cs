using RASAdmin.Helpers;
using RASAdminEngine.Processes.FSLogixProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASFSLogixSettings", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Set-RASFSLogixSettings")]
    public class SetFSLogixSettingsCommand : RASCmdlet<SetFSLogixSettingsProcModel, SetFSLogixSettingsProc>
    {
    }
}
