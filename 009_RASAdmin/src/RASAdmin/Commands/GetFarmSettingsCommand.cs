/*
 * Registers a Get cmdlet for CmdInfo.FarmSettings.Noun that declares RASFarmSettings output and
 * inherits everything from RASCmdlet over GetFarmSettingsProcModel and GetFarmSettingsProc.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        RASStorage.CmdletPrefix + CmdInfo.FarmSettings.Noun,
        HelpUri = RASStorage.HelpUriPath + @"#Get-RASFarmSettings")]
    [OutputType(typeof(RASFarmSettings))]
    public class GetFarmSettingsCommand : RASCmdlet<GetFarmSettingsProcModel, GetFarmSettingsProc>
    {
    }
}
