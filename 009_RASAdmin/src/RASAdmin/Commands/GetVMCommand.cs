/*
 * Declares Get-RASVM, an empty cmdlet driven by RASCmdlet with the VM get model and process,
 * defaulting to parameter set SiteId.
 */
using System.Management.Automation;

using RASAdmin.Helpers;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.VMProc;

namespace RASAdmin.Commands
{
    [Cmdlet( VerbsCommon.Get, "RASVM", DefaultParameterSetName = "SiteId", HelpUri = MainHelpers.HELP_LINK + "#Get-RASVM")]
    [OutputType( typeof( VM ) )]
    public class GetVMCommand : RASCmdlet<GetVMProcModel, GetVMProc>
    {
    }
}
