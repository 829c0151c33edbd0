/*
 * Registers a Get cmdlet for CmdInfo.TemplateStatus.Noun that declares a single TemplateStatus
 * result and defaults to NameParameter.Body. It inherits all behaviour from RASCmdlet over
 * GetTemplateStatusProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Template.TemplateStatus;
using RASAdminEngine.Processes.TemplateProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.TemplateStatus.Noun,
        DefaultParameterSetName = NameParameter.Body, 
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASTemplateStatus")]
    [OutputType(typeof(TemplateStatus))]
    public class GetTemplateStatusCommand : RASCmdlet<GetTemplateStatusProcModel, GetTemplateStatusProc>
    {
    }
}
