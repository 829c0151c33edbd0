/*
 * Registers Set-RASURLRedirectionSettings; the empty class inherits everything from RASCmdlet over
 * SetURLRedirectionSettingsProcModel and SetURLRedirectionSettingsProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.URLRedirectionSettingsProc;

    /// <summary>
    /// Unlike the other Set cmdlets here, this one declares an output type, URLRedirectionSettings,
    /// as metadata that PowerShell does not enforce.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASURLRedirectionSettings", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASURLRedirectionSettings")]
    [OutputType(typeof(URLRedirectionSettings))]
    public class SetURLRedirectionSettingsCommand : RASCmdlet<SetURLRedirectionSettingsProcModel, SetURLRedirectionSettingsProc>
    {
    }
}
