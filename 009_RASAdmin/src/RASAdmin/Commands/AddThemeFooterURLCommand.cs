/*
 * Registers Add-RASThemeFooterURL; the empty class gets its parameters and execution from
 * RASCmdlet closed over AddThemeFooterURLProcModel and AddThemeFooterURLProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.ThemeProc;

    /// <summary>
    /// Ambiguous parameter binding falls back to the Id parameter set.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASThemeFooterURL", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Add-RASThemeFooterURL")]
    public class AddThemeFooterURLCommand : RASCmdlet<AddThemeFooterURLProcModel, AddThemeFooterURLProc>
    {
    }
}
