/*
 * Registers a Set cmdlet for CmdInfo.ProxySettings.Noun with no declared output. It runs
 * SetProxySettingsProc and its model through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + CmdInfo.ProxySettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASProxySettings")]
    public class SetProxySettingsCommand : RASCmdlet<SetProxySettingsProcModel, SetProxySettingsProc>
    {
    }
}
