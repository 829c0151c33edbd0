/*
 * Registers a Remove cmdlet for CmdInfo.Site.Noun that defaults to IdParameter.Body and delegates
 * to RemoveSiteProc with its model through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SiteProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Remove,
        RASStorage.CmdletPrefix + CmdInfo.Site.Noun,
        DefaultParameterSetName = IdParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Remove-RASSite")]
    public class RemoveSiteCommand : RASCmdlet<RemoveSiteProcModel, RemoveSiteProc>
    {
    }
}
