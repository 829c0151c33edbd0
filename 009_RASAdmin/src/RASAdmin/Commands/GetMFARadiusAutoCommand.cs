/*
 * Exposes Get-RASMFARadiusAuto as an empty RASCmdlet subclass. PowerShell picks the Name set when
 * parameters fit several, and OutputType advertises MFARadiusAutoInfo.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASMFARadiusAuto", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASMFARadiusAuto", DefaultParameterSetName = "Name")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.MFA.MFARadiusAutoInfo))]
    public class GetMFARadiusAutoCommand : RASCmdlet<GetMFARadiusAutoProcModel, GetMFARadiusAutoProc>
    {
    }
}
