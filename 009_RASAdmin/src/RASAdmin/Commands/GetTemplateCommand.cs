/*
 * Registers a Get cmdlet for CmdInfo.Template.Noun that declares a Template array and defaults to
 * NameParameter.Body. RASCmdlet runs GetTemplateProc with its model.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Processes.TemplateProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.Template.Noun,
        DefaultParameterSetName = NameParameter.Body, 
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASTemplate")]
    [OutputType(typeof(Template[]))]
    public class GetTemplateCommand : RASCmdlet<GetTemplateProcModel, GetTemplateProc>
    {
    }
}
