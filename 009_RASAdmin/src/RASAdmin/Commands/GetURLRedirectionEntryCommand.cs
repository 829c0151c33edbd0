/*
 * Registers Get-RASURLRedirectionEntry; the empty class takes all behavior from RASCmdlet over
 * GetURLRedirectionEntryProcModel and GetURLRedirectionEntryProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.URLRedirectionSettingsProc;

    /// <summary>
    /// No default set is named, and URLRedirectEntry is declared output metadata that PowerShell
    /// does not enforce.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASURLRedirectionEntry", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASURLRedirectionEntry")]
    [OutputType(typeof(URLRedirectEntry))]
    public class GetURLRedirectionEntryCommand : RASCmdlet<GetURLRedirectionEntryProcModel, GetURLRedirectionEntryProc>
    {
    }
}
