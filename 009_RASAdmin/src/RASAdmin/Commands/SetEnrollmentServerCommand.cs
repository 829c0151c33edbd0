using RASAdmin.Helpers;
using RASAdminEngine.Processes.EnrollmentServerProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASEnrollmentServer", DefaultParameterSetName = "Name", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Set-RASEnrollmentServer")]
    public class SetEnrollmentServerCommand : RASCmdlet<SetEnrollmentServerProcModel, SetEnrollmentServerProc>
    {
    }
}
