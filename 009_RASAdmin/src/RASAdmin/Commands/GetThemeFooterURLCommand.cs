/*
 * Registers Get-RASThemeFooterURL; all behavior comes from RASCmdlet closed over
 * GetThemeFooterURLProcModel and GetThemeFooterURLProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.ThemeProc;

    /// <summary>
    /// Id is the fallback parameter set; the declared output is the array type FooterURL[], not the
    /// element type.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASThemeFooterURL", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASThemeFooterURL")]
    [OutputType(typeof(FooterURL[]))]
    public class GetThemeFooterURLCommand : RASCmdlet<GetThemeFooterURLProcModel, GetThemeFooterURLProc>
    {
    }
}
