/*
 * Registers a Get cmdlet for CmdInfo.ProxySettings.Noun that declares RASProxySettings output. The
 * empty class inherits all behaviour from RASCmdlet over GetProxySettingsProcModel and
 * GetProxySettingsProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.ProxySettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASProxySettings")]
    [OutputType(typeof(RASProxySettings))]
    public class GetProxySettingsCommand : RASCmdlet<GetProxySettingsProcModel, GetProxySettingsProc>
    {
    }
}
