/*
 * Registers Remove-RASThemeCustomImage; the empty class inherits everything from RASCmdlet over
 * RemoveThemeCustomImageProcModel and RemoveThemeCustomImageProc.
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
    [Cmdlet(VerbsCommon.Remove, "RASThemeCustomImage", DefaultParameterSetName = ParameterAttribute.AllParameterSets, HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASThemeCustomImage")]
    public class RemoveThemeCustomImageCommand : RASCmdlet<RemoveThemeCustomImageProcModel, RemoveThemeCustomImageProc>
    {
    }
}
