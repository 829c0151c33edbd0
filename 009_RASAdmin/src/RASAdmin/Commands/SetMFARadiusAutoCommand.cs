/*
 * Exposes Set-RASMFARadiusAuto with no code of its own. RASCmdlet does the work, and ambiguous
 * input binds to the Id set.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Set, "RASMFARadiusAuto", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASMFARadiusAuto", DefaultParameterSetName = "Id")]
    public class SetMFARadiusAutoCommand : RASCmdlet<SetMFARadiusAutoProcModel, SetMFARadiusAutoProc>
    {
    }
}
