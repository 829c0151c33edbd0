/*
 * Registers Get-RASThemeImage; the empty class inherits everything from RASCmdlet over
 * GetThemeImageProcModel and GetThemeImageProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.ThemeProc;

    /// <summary>
    /// Id is the fallback parameter set, and RASFiles is declared output metadata only.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASThemeImage", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASThemeImage")]
    [OutputType(typeof(RASFiles))]
    public class GetThemeImageCommand : RASCmdlet<GetThemeImageProcModel, GetThemeImageProc>
    {
    }
}
