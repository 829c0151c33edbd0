/*
 * Registers Get-RASThemeGroupFilter; all behavior comes from RASCmdlet closed over
 * GetThemeGroupFilterProcModel and GetThemeGroupFilterProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.ThemeProc;

    /// <summary>
    /// Id is the fallback parameter set; the declared output is the array type GroupFilter[], not
    /// the element type.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASThemeGroupFilter", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASThemeGroupFilter")]
    [OutputType(typeof(GroupFilter[]))]
    public class GetThemeGroupFilterCommand : RASCmdlet<GetThemeGroupFilterProcModel, GetThemeGroupFilterProc>
    {
    }
}
