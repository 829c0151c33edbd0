/*
 * Exposes Set-RASMFARadiusAutoCondition through an empty class inheriting from RASCmdlet. It uses
 * Id as the default set, whereas the matching Get cmdlet defaults to Name.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Set, "RASMFARadiusAutoCondition", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASMFARadiusAutoCondition", DefaultParameterSetName = "Id")]
    public class SetMFARadiusAutoConditionCommand : RASCmdlet<SetMFARadiusAutoConditionProcModel, SetMFARadiusAutoConditionProc>
    {
    }
}
