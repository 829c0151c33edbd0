/*
 * Registers Remove-RASThemeGroupFilter; all behavior comes from RASCmdlet over
 * RemoveThemeGroupFilterProcModel and RemoveThemeGroupFilterProc.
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
    [Cmdlet(VerbsCommon.Remove, "RASThemeGroupFilter", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASThemeGroupFilter")]
    public class RemoveThemeGroupFilterCommand : RASCmdlet<RemoveThemeGroupFilterProcModel, RemoveThemeGroupFilterProc>
    {
    }
}
