/*
 * Registers a Get cmdlet for CmdInfo.HelpdeskEmailSettings.Noun that declares
 * RASHelpdeskEmailSettings output. All behaviour is inherited from RASCmdlet with
 * GetHelpdeskEmailSettingsProcModel and GetHelpdeskEmailSettingsProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.HelpdeskEmailSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASHelpdeskEmailSettings")]
    [OutputType(typeof(RASHelpdeskEmailSettings))]
    public class GetHelpdeskEmailSettingsCommand : RASCmdlet<GetHelpdeskEmailSettingsProcModel, GetHelpdeskEmailSettingsProc>
    {
    }
}
