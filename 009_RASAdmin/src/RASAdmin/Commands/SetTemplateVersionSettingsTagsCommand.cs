/*
 * Registers Set-RASTemplateVersionSettingsTags, whose behavior comes from RASCmdlet over the
 * singular-named SetTemplateVersionSettingsTagProcModel and SetTemplateVersionSettingsTagProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.TemplateVersionProc;

    /// <summary>
    /// No default set is named, and no output type is declared.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASTemplateVersionSettingsTags", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASTemplateVersionSettingsTags")]
    public class SetTemplateVersionSettingsTagsCommand : RASCmdlet<SetTemplateVersionSettingsTagProcModel, SetTemplateVersionSettingsTagProc>
    {
    }
}
