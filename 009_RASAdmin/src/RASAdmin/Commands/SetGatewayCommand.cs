using RASAdmin.Helpers;
using RASAdminEngine.Processes.GatewayProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASGateway", DefaultParameterSetName = "Server", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink+"#Set-RASGateway")]
    public class SetGatewayCommand : RASCmdlet<SetGatewayProcModel, SetGatewayProc>
    {
    }
}
