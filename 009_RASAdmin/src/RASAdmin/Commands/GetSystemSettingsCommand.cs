/*
 * Registers a Get cmdlet for CmdInfo.SystemSettings.Noun that declares RASSystemSettings output.
 * The empty class inherits all behaviour from RASCmdlet over GetSystemSettingsProcModel and
 * GetSystemSettingsProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.SystemSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASSystemSettings")]
    [OutputType(typeof(RASSystemSettings))]
    public class GetSystemSettingsCommand : RASCmdlet<GetSystemSettingsProcModel, GetSystemSettingsProc>
    {
    }
}
