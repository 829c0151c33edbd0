/*
 * Registers Add-RASURLRedirectionEntry; everything it does comes from RASCmdlet closed over
 * AddURLRedirectionEntryProcModel and AddURLRedirectionEntryProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.URLRedirectionSettingsProc;

    /// <summary>
    /// No default set is named, so input fitting several parameter sets cannot be resolved.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASURLRedirectionEntry", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Add-RASURLRedirectionEntry")]
    public class AddURLRedirectionEntryCommand : RASCmdlet<AddURLRedirectionEntryProcModel, AddURLRedirectionEntryProc>
    {
    }
}
