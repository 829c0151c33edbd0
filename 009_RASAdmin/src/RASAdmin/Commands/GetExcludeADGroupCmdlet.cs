using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.ExcludeADGroupProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// For more information and examples please refer to the the User Guide.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASExcludeADGroup", HelpUri = ElratixDocsInfo.CmdletHelpDocsLink + "#Get-RASExcludeADGroup")]
    [OutputType(typeof(ExcludeADGroupsSettings))]
    public class GetExcludeADGroupCommand : RASCmdlet<GetExcludeADGroupProcModel, GetExcludeADGroupProc>
    {
    }
}
