/*
 * Registers an Invoke cmdlet whose noun is CmdInfo.Site.Noun followed by PromoteToLicensing. It
 * defaults to IdParameter.Body, runs InvokeSitePromoteProc through RASCmdlet and declares no
 * output type.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SiteProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsLifecycle.Invoke,
        RASStorage.CmdletPrefix + CmdInfo.Site.Noun + @"PromoteToLicensing",
        DefaultParameterSetName = IdParameter.Body,
        HelpUri = RASStorage.HelpUriPath + @"#Invoke-RASSitePromoteToLicensing")]
    public class InvokeSitePromoteToLicensingCommand : 
    RASCmdlet<InvokeSitePromoteProcModel, InvokeSitePromoteProc>
    {
    }
}
