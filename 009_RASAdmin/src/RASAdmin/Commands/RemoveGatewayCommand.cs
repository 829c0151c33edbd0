using RASAdmin.Helpers;
using RASAdminEngine.Processes.GatewayProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the cmdlet help documentation.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASGateway", DefaultParameterSetName = "Id", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Remove-RASGateway")]
    public class RemoveGatewayCommand : RASCmdlet<RemoveGatewayProcModel, RemoveGatewayProc>
    {
    }
}
