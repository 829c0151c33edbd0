/*
 * Registers Get-RASTheme; its behavior is entirely inherited from RASCmdlet closed over
 * GetThemeProcModel and GetThemeProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.ThemeProc;

    /// <summary>
    /// Name is the fallback parameter set when the bound parameters fit several sets.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASTheme", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASTheme")]
    [OutputType(typeof(Theme))]
    public class GetThemeCommand : RASCmdlet<GetThemeProcModel, GetThemeProc>
    {
    }
}
