using RASAdmin.Helpers;
using RASAdminEngine.Processes.EnrollmentServerProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASEnrollmentServer", DefaultParameterSetName = "Id", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Remove-RASEnrollmentServer")]
    public class RemoveEnrollmentServerCommand : RASCmdlet<RemoveEnrollmentServerProcModel, RemoveEnrollmentServerProc>
    {
    }
}
