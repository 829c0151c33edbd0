using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.EnrollmentServerProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASEnrollmentServerStatus", DefaultParameterSetName = "Server", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASEnrollmentServerStatus")]
    [OutputType(typeof(EnrollmentServerStatus))]
    public class GetEnrollmentServerStatusCommand : RASCmdlet<GetEnrollmentServerStatusProcModel, GetEnrollmentServerStatusProc>
    {
    }
}
