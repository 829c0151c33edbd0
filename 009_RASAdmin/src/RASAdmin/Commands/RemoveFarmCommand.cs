using RASAdmin.Helpers;
using RASAdminEngine.Processes.FarmProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASFarm", DefaultParameterSetName = "NoCreds", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Remove-RASFarm")]
    public class RemoveFarmCommand : RASCmdlet<RemoveFarmProcModel, RemoveFarmProc>
    {
    }
}
