using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.EnrollmentServerProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASEnrollmentServer", DefaultParameterSetName = "Name", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASEnrollmentServer")]
    [OutputType(typeof(EnrollmentServer))]
    public class GetEnrollmentServerCommand : RASCmdlet<GetEnrollmentServerProcModel, GetEnrollmentServerProc>
    {
    }
}
