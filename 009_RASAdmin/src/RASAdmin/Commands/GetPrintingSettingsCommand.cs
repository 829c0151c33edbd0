/*
 * Registers a Get cmdlet for CmdInfo.PrintingSettings.Noun that declares PrintingSettings output.
 * The empty class inherits all behaviour from RASCmdlet over GetPrintingSettingsProcModel and
 * GetPrintingSettingsProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.PrintingSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASPrintingSettings")]
    [OutputType(typeof(PrintingSettings))]
    public class GetPrintingSettingsCommand : RASCmdlet<GetPrintingSettingsProcModel, GetPrintingSettingsProc>
    {
    }
}
