using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;
using RASAdminEngine.Processes.FSLogixProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASFSLogix", DefaultParameterSetName = "Default", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASFSLogix")]
    [OutputType(typeof(FSLogixSettings), typeof(ProfileContainerSettings), typeof(OfficeContainerSettings), typeof(FSLogixGeneralSettings))]
    public class GetFSLogixCommand : RASCmdlet<GetFSLogixProcModel, GetFSLogixProc>
    { 
    }
}
