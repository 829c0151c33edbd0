using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Processes.FSLogixProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASFSLogixSettings", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASFSLogixSettings")]
    [OutputType(typeof(FSLogixFeaturesSettings))]
    public class GetFSLogixSettingsCommand : RASCmdlet<GetFSLogixSettingsProcModel, GetFSLogixSettingsProc>
    {
    }
}
