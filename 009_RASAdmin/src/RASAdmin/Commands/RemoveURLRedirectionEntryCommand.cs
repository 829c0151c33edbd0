/*
 * Registers Remove-RASURLRedirectionEntry; the empty class inherits everything from RASCmdlet over
 * RemoveURLRedirectionEntryProcModel and RemoveURLRedirectionEntryProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.URLRedirectionSettingsProc;

    /// <summary>
    /// No default set is named, so input fitting several sets cannot be resolved.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASURLRedirectionEntry", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASURLRedirectionEntry")]
    public class RemoveURLRedirectionEntryCommand : RASCmdlet<RemoveURLRedirectionEntryProcModel, RemoveURLRedirectionEntryProc>
    {
    }
}
