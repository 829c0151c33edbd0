using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.GatewayProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASGatewayStatus", DefaultParameterSetName = "Server", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASGatewayStatus")]
    [OutputType(typeof(GatewaySysInfo))]
    public class GetGatewayStatusCommand : RASCmdlet<GetGatewayStatusProcModel, GetGatewayStatusProc>
    {
    }
}
