/*
 * Registers Set-RASURLRedirectionEntry; all behavior comes from RASCmdlet over
 * SetURLRedirectionEntryProcModel and SetURLRedirectionEntryProc.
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
    [Cmdlet(VerbsCommon.Set, "RASURLRedirectionEntry", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASURLRedirectionEntry")]
    public class SetURLRedirectionEntryCommand : RASCmdlet<SetURLRedirectionEntryProcModel, SetURLRedirectionEntryProc>
    {
    }
}
