/*
 * Registers a Set cmdlet for CmdInfo.Site.Noun that defaults to NameParameter.Body. RASCmdlet runs
 * SetSiteProc with its model.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SiteProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + CmdInfo.Site.Noun,
        DefaultParameterSetName = NameParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASSite")]
    public class SetSiteCommand : RASCmdlet<SetSiteProcModel, SetSiteProc>
    {
    }
}
