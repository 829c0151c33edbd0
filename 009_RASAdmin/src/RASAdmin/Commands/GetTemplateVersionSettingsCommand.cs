/*
 * Registers Get-RASTemplateVersionSettings as an empty subclass, with all behavior from RASCmdlet
 * over GetTemplateVersionSettingsProcModel and GetTemplateVersionSettingsProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.TemplateVersionProc;

    /// <summary>
    /// No default set is named, and TemplateVersionSettings is declared only as output metadata for
    /// tooling.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASTemplateVersionSettings", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASTemplateVersionSettings")]
    [OutputType(typeof(TemplateVersionSettings))]
    public class GetTemplateVersionSettingsCommand : RASCmdlet<GetTemplateVersionSettingsProcModel, GetTemplateVersionSettingsProc>
    {
    }
}
