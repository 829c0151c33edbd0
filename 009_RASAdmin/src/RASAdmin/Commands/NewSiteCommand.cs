/*
 * Registers a New cmdlet for CmdInfo.Site.Noun that declares Site output and defaults to the
 * ServerParameter.Body set. It inherits all behaviour from RASCmdlet over NewSiteProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SiteProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.New,
        RASStorage.CmdletPrefix + CmdInfo.Site.Noun,
        DefaultParameterSetName = ServerParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#New-RASSite")]
    [OutputType(typeof(Site))]
    public class NewSiteCommand : RASCmdlet<NewSiteProcModel, NewSiteProc>
    {
    }
}
