using RASAdmin.Helpers;
using RASAdminEngine.Processes.GatewayProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASGatewayDefaultSettings", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Set-RASGatewayDefaultSettings")]
    public class SetGatewayDefaultSettingsCommand : RASCmdlet<SetGatewayDefaultSettingsProcModel, SetGatewayDefaultSettingsProc>
    {
    }
}
