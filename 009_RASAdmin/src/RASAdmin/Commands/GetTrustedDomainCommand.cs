/*
 * Registers Get-RASTrustedDomain; its behavior is inherited from RASCmdlet closed over
 * GetTrustedDomainProcModel and GetTrustedDomainProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.ConnectionProc;

    /// <summary>
    /// Declares a string array as output, with no preferred parameter set named.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASTrustedDomain", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASTrustedDomain")]
    [OutputType(typeof(string[]))]
    public class GetTrustedDomainCommand : RASCmdlet<GetTrustedDomainProcModel, GetTrustedDomainProc>
    {
    }
}
