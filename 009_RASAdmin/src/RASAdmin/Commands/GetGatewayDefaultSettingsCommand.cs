using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.GatewayProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASGatewayDefaultSettings", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASGatewayDefaultSettings")]
    [OutputType(typeof(GatewayDefaultSiteSettings))]
    public class GetGatewayDefaultSettingsCommand : RASCmdlet<GetGatewayDefaultSettingsProcModel, GetGatewayDefaultSettingsProc>
    {
    }
}
