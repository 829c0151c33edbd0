/*
 * Registers an Invoke cmdlet for CmdInfo.Template.Noun with IdParameter.Body as the default set.
 * It delegates to InvokeTemplateProc through RASCmdlet and declares no output.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.TemplateProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsLifecycle.Invoke,
        RASStorage.CmdletPrefix + CmdInfo.Template.Noun, 
        DefaultParameterSetName = IdParameter.Body, 
        HelpUri = RASStorage.HelpUriPath + @"#Invoke-RASTemplate")]
    public class InvokeTemplateCommand : RASCmdlet<InvokeTemplateProcModel, InvokeTemplateProc>
    {
    }
}
