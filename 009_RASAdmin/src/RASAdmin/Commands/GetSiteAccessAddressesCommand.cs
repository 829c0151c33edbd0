/*
 * Registers a Get cmdlet for CmdInfo.SiteAccessAddresses.Noun that declares a SiteAccessAddress
 * array as output. It has no default parameter set and inherits all behaviour from RASCmdlet over
 * GetSiteAccessAddressesProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SiteAccessAddressProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.SiteAccessAddresses.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASSiteAccessAddresses")]
    [OutputType(typeof(SiteAccessAddress[]))]
    public class GetSiteAccessAddressesCommand : RASCmdlet<GetSiteAccessAddressesProcModel, GetSiteAccessAddressesProc>
    {
    }
}
