/*
 * Registers a Get cmdlet for CmdInfo.ScanningSettings.Noun that declares ScanningSettings output.
 * The empty class inherits all behaviour from RASCmdlet over GetScanningSettingsProcModel and
 * GetScanningSettingsProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.ScanningSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASScanningSettings")]
    [OutputType(typeof(ScanningSettings))]
    public class GetScanningSettingsCommand : RASCmdlet<GetScanningSettingsProcModel, GetScanningSettingsProc>
    {
    }
}
