using RASAdmin.Helpers;
using RASAdminEngine.Processes.ExcludeADGroupProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASExcludeADGroup", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Add-RASExcludeADGroup")]
    public class AddExcludeADGroupCommand : RASCmdlet<AddExcludeADGroupProcModel, AddExcludeADGroupProc>
    {
    }
}
