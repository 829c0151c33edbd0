using RASAdmin.Helpers;
using RASAdminEngine.Processes.FarmProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASFarm", DefaultParameterSetName = "Server", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#New-RASFarm")]
    public class NewFarmCommand : RASCmdlet<NewFarmProcModel, NewFarmProc>
    {
    }
}
