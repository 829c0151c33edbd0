/*
 * Registers a Set cmdlet for CmdInfo.ClientSettings.Noun with no declared output. It runs
 * SetClientSettingsProc and its model through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + CmdInfo.ClientSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASClientSettings")]
    public class SetClientSettingsCommand : RASCmdlet<SetClientSettingsProcModel, SetClientSettingsProc>
    {
    }
}
