/*
 * Registers a Get cmdlet for CmdInfo.ClientSettings.Noun. RASCmdlet runs GetClientSettingsProc
 * with its model, and the declared output type is RASClientSettings.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.ClientSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASClientSettings")]
    [OutputType(typeof(RASClientSettings))]
    public class GetClientSettingsCommand : RASCmdlet<GetClientSettingsProcModel, GetClientSettingsProc>
    {
    }
}
