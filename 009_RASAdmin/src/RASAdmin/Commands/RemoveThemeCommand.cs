/*
 * Registers Remove-RASTheme; behavior is inherited from RASCmdlet closed over RemoveThemeProcModel
 * and RemoveThemeProc.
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
    [Cmdlet(VerbsCommon.Remove, "RASTheme", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASTheme")]
    public class RemoveThemeCommand : RASCmdlet<RemoveThemeProcModel, RemoveThemeProc>
    {
    }
}
