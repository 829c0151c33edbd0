/*
 * Registers a Set cmdlet for CmdInfo.Template.Noun that defaults to NameParameter.Body. RASCmdlet
 * runs SetTemplateProc with its model.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.TemplateProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + CmdInfo.Template.Noun,
        DefaultParameterSetName = NameParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASTemplate")]
    public class SetTemplateCommand : RASCmdlet<SetTemplateProcModel, SetTemplateProc>
    {
    }
}
