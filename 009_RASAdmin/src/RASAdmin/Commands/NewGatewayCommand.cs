using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.GatewayProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the cmdlet help documentation.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASGateway", DefaultParameterSetName = "Server", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#New-RASGateway")]
    [OutputType(typeof(Gateway))]
    public class NewGatewayCommand : RASCmdlet<NewGatewayProcModel, NewGatewayProc>
    {
    }
}
