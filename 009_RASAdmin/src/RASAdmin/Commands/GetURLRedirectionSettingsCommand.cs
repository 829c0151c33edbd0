/*
 * Registers Get-RASURLRedirectionSettings; the empty class inherits everything from RASCmdlet over
 * GetURLRedirectionSettingsProcModel and GetURLRedirectionSettingsProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.URLRedirectionSettingsProc;

    /// <summary>
    /// No default set is named, and URLRedirectionSettings is declared output metadata that
    /// PowerShell does not enforce.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASURLRedirectionSettings", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASURLRedirectionSettings")]
    [OutputType(typeof(URLRedirectionSettings))]
    public class GetURLRedirectionSettingsCommand : RASCmdlet<GetURLRedirectionSettingsProcModel, GetURLRedirectionSettingsProc>
    {
    }
}
