/*
 * Exposes Get-RASMFA with behaviour inherited from RASCmdlet and Name as the fallback parameter
 * set. The five OutputType entries list MFADeepnet, MFAEmailOTP, MFARadius, MFASafenet and
 * MFATOTP, so the pipeline may carry any of them.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASMFA", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASMFA", DefaultParameterSetName = "Name")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.MFA.MFADeepnet), typeof(RASAdminEngine.Core.OutputModels.MFA.MFAEmailOTP), typeof(RASAdminEngine.Core.OutputModels.MFA.MFARadius), typeof(RASAdminEngine.Core.OutputModels.MFA.MFASafenet), typeof(RASAdminEngine.Core.OutputModels.MFA.MFATOTP))]
    public class GetMFACommand : RASCmdlet<GetMFAProcModel, GetMFAProc>
    {
    }
}
