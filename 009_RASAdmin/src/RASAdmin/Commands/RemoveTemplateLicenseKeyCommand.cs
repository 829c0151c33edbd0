/*
 * Registers Remove-RASTemplateLicenseKey; the empty class takes its behavior from RASCmdlet over
 * RemoveTemplateLicenseKeyProcModel and RemoveTemplateLicenseKeyProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.TemplateProc;

    /// <summary>
    /// Ambiguous parameter binding falls back to the Id set; no output type is declared.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASTemplateLicenseKey", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASTemplateLicenseKey")]
    public class RemoveTemplateLicenseKeyCommand : RASCmdlet<RemoveTemplateLicenseKeyProcModel, RemoveTemplateLicenseKeyProc>
    {
    }
}
