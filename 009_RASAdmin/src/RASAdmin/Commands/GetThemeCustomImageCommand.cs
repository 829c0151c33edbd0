/*
 * Registers Get-RASThemeCustomImage; the empty class inherits parameters and execution from
 * RASCmdlet over GetThemeCustomImageProcModel and GetThemeCustomImageProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Core.OutputModels.Themes;
    using RASAdminEngine.Processes.ThemeProc;

    /// <summary>
    /// List is the fallback parameter set, and two unrelated output types are declared,
    /// ThemeCustomImage and RASFiles, neither of which PowerShell enforces.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASThemeCustomImage", DefaultParameterSetName = "List", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASThemeCustomImage")]
    [OutputType(typeof(ThemeCustomImage), typeof(RASFiles))]
    public class GetThemeCustomImageCommand : RASCmdlet<GetThemeCustomImageProcModel, GetThemeCustomImageProc>
    {
    }
}
