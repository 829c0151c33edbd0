/*
 * Registers Set-RASThemeCustomImage; the empty class takes all behavior from RASCmdlet over
 * SetThemeCustomImageProcModel and SetThemeCustomImageProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.ThemeProc;

    /// <summary>
    /// The default set is the shared all-sets name, so no named set is preferred.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASThemeCustomImage", DefaultParameterSetName = ParameterAttribute.AllParameterSets, HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASThemeCustomImage")]
    public class SetThemeCustomImageCommand : RASCmdlet<SetThemeCustomImageProcModel, SetThemeCustomImageProc>
    {
    }
}
