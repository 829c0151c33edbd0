using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.ExcludeADGroupProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASExcludeADGroup", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Remove-RASExcludeADGroup")]
    public class RemoveExcludeADGroupCommand : RASCmdlet<RemoveExcludeADGroupProcModel, RemoveExcludeADGroupProc>
    {
    }
}
