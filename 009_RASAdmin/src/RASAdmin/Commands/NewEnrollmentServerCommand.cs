using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.EnrollmentServerProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASEnrollmentServer", DefaultParameterSetName = "Server", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#New-RASEnrollmentServer")]
    [OutputType(typeof(EnrollmentServer))]
    public class NewEnrollmentServerCommand : RASCmdlet<NewEnrollmentServerProcModel, NewEnrollmentServerProc>
    {
    }
}
