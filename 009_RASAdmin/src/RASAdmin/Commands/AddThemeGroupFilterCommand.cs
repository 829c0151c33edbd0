/*
 * Registers Add-RASThemeGroupFilter; the empty class inherits all behavior from RASCmdlet over
 * AddThemeGroupFilterProcModel and AddThemeGroupFilterProc.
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
    [Cmdlet(VerbsCommon.Add, "RASThemeGroupFilter", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Add-RASThemeGroupFilter")]
    public class AddThemeGroupFilterCommand : RASCmdlet<AddThemeGroupFilterProcModel, AddThemeGroupFilterProc>
    {
    }
}
