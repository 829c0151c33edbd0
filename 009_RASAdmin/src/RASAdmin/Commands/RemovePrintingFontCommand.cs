/*
 * Registers a Remove cmdlet for the CmdInfo.PrintingAutoInstallFont noun, inheriting all behaviour
 * from RASCmdlet over RemovePrintingFontProcModel and RemovePrintingFontProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Remove,
        RASStorage.CmdletPrefix + CmdInfo.PrintingAutoInstallFont.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Remove-RASPrintingAutoInstallFont")]
    public class RemovePrintingFontCommand : RASCmdlet<RemovePrintingFontProcModel, RemovePrintingFontProc>
    {
    }
}
