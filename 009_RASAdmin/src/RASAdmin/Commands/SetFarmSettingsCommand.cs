/*
 * Registers a Set cmdlet for CmdInfo.FarmSettings.Noun with no declared output. It runs
 * SetFarmSettingsProc and its model through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + CmdInfo.FarmSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASFarmSettings")]
    public class SetFarmSettingsCommand : RASCmdlet<SetFarmSettingsProcModel, SetFarmSettingsProc>
    {
    }
}
