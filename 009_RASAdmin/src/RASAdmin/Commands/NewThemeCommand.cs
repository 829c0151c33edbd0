/*
 * Registers New-RASTheme; the empty class inherits everything from RASCmdlet over
 * NewThemeProcModel and NewThemeProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.ThemeProc;

    /// <summary>
    /// No default set is named, and Theme is declared as output for tooling only.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASTheme", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#New-RASTheme")]
    [OutputType(typeof(Theme))]
    public class NewThemeCommand : RASCmdlet<NewThemeProcModel, NewThemeProc>
    {
    }
}
