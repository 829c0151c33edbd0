/*
 * Registers Remove-RASTemplateVersion; everything is inherited from RASCmdlet over
 * RemoveTemplateVersionProcModel and RemoveTemplateVersionProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.TemplateVersionProc;

    /// <summary>
    /// Ambiguous parameter binding falls back to the Name set; no output type is declared.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASTemplateVersion", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASTemplateVersion")]
    public class RemoveTemplateVersionCommand : RASCmdlet<RemoveTemplateVersionProcModel, RemoveTemplateVersionProc>
    {
    }
}
