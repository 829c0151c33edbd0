/*
 * Registers the Add-RASThemeCustomImage cmdlet as an empty subclass, so its whole behavior is
 * inherited from RASCmdlet over AddThemeCustomImageProcModel and AddThemeCustomImageProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.ThemeProc;

    /// <summary>
    /// The default set name is the shared all-sets name, so no named parameter set is preferred
    /// when binding is ambiguous.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASThemeCustomImage", DefaultParameterSetName = ParameterAttribute.AllParameterSets, HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Add-RASThemeCustomImage")]
    public class AddThemeCustomImageCommand : RASCmdlet<AddThemeCustomImageProcModel, AddThemeCustomImageProc>
    {
    }
}
