/*
 * Registers a Set cmdlet for CmdInfo.HelpdeskEmailSettings.Noun with no declared output. It runs
 * SetHelpdeskEmailSettingsProc and its model through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + CmdInfo.HelpdeskEmailSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASHelpdeskEmailSettings")]
    public class SetHelpdeskEmailSettingsCommand : RASCmdlet<SetHelpdeskEmailSettingsProcModel, SetHelpdeskEmailSettingsProc>
    {
    }
}
