/*
 * Exposes Add-RASMFARadiusAuto. The empty class inherits everything from RASCmdlet over the
 * MFARadiusAuto model and process.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Add, "RASMFARadiusAuto", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Add-RASMFARadiusAuto")]
    public class AddMFARadiusAutoCommand : RASCmdlet<AddMFARadiusAutoProcModel, AddMFARadiusAutoProc>
    {
    }
}
