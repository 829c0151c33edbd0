/*
 * Registers a Get cmdlet for CmdInfo.Site.Noun that declares Site output and defaults to
 * NameParameter.Body. RASCmdlet runs GetSiteProc with GetSiteProcModel.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SiteProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.Site.Noun,
        DefaultParameterSetName = NameParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASSite")]
    [OutputType(typeof(Site))]
    public class GetSiteCommand : RASCmdlet<GetSiteProcModel, GetSiteProc>
    {
    }
}
