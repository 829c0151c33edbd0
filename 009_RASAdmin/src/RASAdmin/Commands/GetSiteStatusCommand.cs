/*
 * Registers a Get cmdlet for CmdInfo.SiteStatus.Noun that declares SiteSysInfo output, defaults to
 * the NameParameter.Body set and runs GetSiteStatusProc through the inherited RASCmdlet logic.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SiteProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.SiteStatus.Noun,
        DefaultParameterSetName = NameParameter.Body, 
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASSiteStatus")]
    [OutputType(typeof(SiteSysInfo))]
    public class GetSiteStatusCommand : RASCmdlet<GetSiteStatusProcModel, GetSiteStatusProc>
    {
    }
}
