/*
 * Registers a New cmdlet for CmdInfo.Template.Noun that declares Template output. It defaults to
 * the IdParameter.Body set and relies on RASCmdlet to run NewTemplateProc with its model.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Processes.TemplateProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.New,
        RASStorage.CmdletPrefix + CmdInfo.Template.Noun,
        DefaultParameterSetName = IdParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#New-RASTemplate")]
    [OutputType(typeof(Template))]
    public class NewTemplateCommand : RASCmdlet<NewTemplateProcModel, NewTemplateProc>
    {
    }
}
