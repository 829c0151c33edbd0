/*
 * Registers a Remove cmdlet for CmdInfo.Template.Noun that defaults to IdParameter.Body and
 * delegates to RemoveTemplateProc with its model through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.TemplateProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Remove,
        RASStorage.CmdletPrefix + CmdInfo.Template.Noun,
        DefaultParameterSetName = IdParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Remove-RASTemplate")]
    public class RemoveTemplateCommand : RASCmdlet<RemoveTemplateProcModel, RemoveTemplateProc>
    {
    }
}
