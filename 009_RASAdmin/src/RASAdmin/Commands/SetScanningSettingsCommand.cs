/*
 * Registers a Set cmdlet for CmdInfo.ScanningSettings.Noun with no declared output. It runs
 * SetScanningSettingsProc and its model through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + CmdInfo.ScanningSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASScanningSettings")]
    public class SetScanningSettingsCommand : RASCmdlet<SetScanningSettingsProcModel, SetScanningSettingsProc>
    {
    }
}
