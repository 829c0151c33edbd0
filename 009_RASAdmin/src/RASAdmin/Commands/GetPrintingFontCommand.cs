/*
 * Registers a Get cmdlet that shares the CmdInfo.PrintingAutoInstallFont noun with the Add and
 * Remove font cmdlets. It declares a string array as output and runs GetPrintingFontProc through
 * RASCmdlet.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.PrintingAutoInstallFont.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASPrintingAutoInstallFont")]
    [OutputType(typeof(string[]))]
    public class GetPrintingFontCommand : RASCmdlet<GetPrintingFontProcModel, GetPrintingFontProc>
    {
    }
}
