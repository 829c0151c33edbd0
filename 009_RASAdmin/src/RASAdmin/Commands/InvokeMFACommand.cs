/*
 * Exposes Invoke-RASMFA through an empty RASCmdlet subclass. When parameters match several sets,
 * PowerShell uses the set literally named Id-Duplicate, and OutputType lists the same five MFA
 * types as Get-RASMFA.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsLifecycle.Invoke, "RASMFA", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASMFA", DefaultParameterSetName = "Id-Duplicate")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.MFA.MFADeepnet), typeof(RASAdminEngine.Core.OutputModels.MFA.MFAEmailOTP), typeof(RASAdminEngine.Core.OutputModels.MFA.MFARadius), typeof(RASAdminEngine.Core.OutputModels.MFA.MFASafenet), typeof(RASAdminEngine.Core.OutputModels.MFA.MFATOTP))]
    public class InvokeMFACommand : RASCmdlet<InvokeMFAProcModel, InvokeMFAProc>
    {
    }
}
