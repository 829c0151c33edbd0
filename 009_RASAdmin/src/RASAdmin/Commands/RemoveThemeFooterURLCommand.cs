/*
 * Registers Remove-RASThemeFooterURL; all behavior comes from RASCmdlet over
 * RemoveThemeFooterURLProcModel and RemoveThemeFooterURLProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.ThemeProc;

    /// <summary>
    /// Ambiguous parameter binding falls back to the Id set; no output type is declared.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASThemeFooterURL", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASThemeFooterURL")]
    public class RemoveThemeFooterURLCommand : RASCmdlet<RemoveThemeFooterURLProcModel, RemoveThemeFooterURLProc>
    {
    }
}
