/*
 * Exposes Set-RASMFA as an empty RASCmdlet subclass. Name is the default parameter set, and no
 * output type is declared.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Set, "RASMFA", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASMFA", DefaultParameterSetName = "Name")]
    public class SetMFACommand : RASCmdlet<SetMFAProcModel, SetMFAProc>
    {
    }
}
