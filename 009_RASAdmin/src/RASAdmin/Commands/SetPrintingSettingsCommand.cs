/*
 * Registers a Set cmdlet for CmdInfo.PrintingSettings.Noun with no declared output. It runs
 * SetPrintingSettingsProc and its model through RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Set,
        RASStorage.CmdletPrefix + CmdInfo.PrintingSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Set-RASPrintingSettings")]
    public class SetPrintingSettingsCommand : RASCmdlet<SetPrintingSettingsProcModel, SetPrintingSettingsProc>
    {
    }
}
