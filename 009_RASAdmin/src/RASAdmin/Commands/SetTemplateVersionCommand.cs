/*
 * Registers Set-RASTemplateVersion; parameters and processing come from RASCmdlet over
 * SetTemplateVersionProcModel and SetTemplateVersionProc.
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
    [Cmdlet(VerbsCommon.Set, "RASTemplateVersion", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASTemplateVersion")]
    public class SetTemplateVersionCommand : RASCmdlet<SetTemplateVersionProcModel, SetTemplateVersionProc>
    {
    }
}
