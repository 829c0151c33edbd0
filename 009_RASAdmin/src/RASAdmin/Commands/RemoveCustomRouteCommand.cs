using RASAdmin.Helpers;
using RASAdminEngine.Processes.CustomRouteProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASCustomRoute", DefaultParameterSetName = "Id", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Remove-RASCustomRoute")]
    public class RemoveCustomRouteCommand : RASCmdlet<RemoveCustomRouteProcModel, RemoveCustomRouteProc>
    { 
    }
}
