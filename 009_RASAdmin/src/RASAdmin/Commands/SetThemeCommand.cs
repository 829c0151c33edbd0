/*
 * Registers Set-RASTheme; behavior is inherited from RASCmdlet closed over SetThemeProcModel and
 * SetThemeProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.ThemeProc;

    /// <summary>
    /// Ambiguous parameter binding falls back to the Id set.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASTheme", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASTheme")]
    public class SetThemeCommand : RASCmdlet<SetThemeProcModel, SetThemeProc>
    {
    }
}
