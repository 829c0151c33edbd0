/*
 * Registers Get-RASTemplateVersion; its parameters and processing are inherited from RASCmdlet
 * closed over GetTemplateVersionProcModel and GetTemplateVersionProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels.Template;
    using RASAdminEngine.Processes.TemplateVersionProc;

    /// <summary>
    /// Name is the fallback parameter set; the declared output is the array type TemplateVersion[]
    /// rather than the element type.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASTemplateVersion", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASTemplateVersion")]
    [OutputType(typeof(TemplateVersion[]))]
    public class GetTemplateVersionCommand : RASCmdlet<GetTemplateVersionProcModel, GetTemplateVersionProc>
    {
    }
}
