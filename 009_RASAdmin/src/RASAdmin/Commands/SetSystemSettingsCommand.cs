/*
 * Registers a Set cmdlet for CmdInfo.SystemSettings.Noun with no declared output. It runs
 * SetSystemSettingsProc and its model through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + CmdInfo.SystemSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASSystemSettings")]
    public class SetSystemSettingsCommand : RASCmdlet<SetSystemSettingsProcModel, SetSystemSettingsProc>
    {
    }
}
