/*
 * Registers an Add cmdlet for CmdInfo.PrintingAutoInstallFont.Noun. The empty class takes all its
 * behaviour from RASCmdlet, bound to AddPrintingFontProcModel and AddPrintingFontProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Add,
        RASStorage.CmdletPrefix + CmdInfo.PrintingAutoInstallFont.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Add-RASPrintingAutoInstallFont")]
    public class AddPrintingAutoInstallFontCommand : RASCmdlet<AddPrintingFontProcModel, AddPrintingFontProc>
    {
    }
}
