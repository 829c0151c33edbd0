/*
 * Defines Get, Set and Invoke cmdlets for reporting settings, each an empty RASCmdlet subclass
 * with its own model and process. None of them names a default parameter set.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.ReportingSettingsProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get,
    "RASReportingSettings",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASReportingSettings")]
    [OutputType(typeof(ReportingSettings))]
    public class GetReportingSettingsCommand :
        RASCmdlet<GetReportingSettingsProcModel, GetReportingSettingsProc>
    { }

    [Cmdlet(VerbsCommon.Set,
    "RASReportingSettings",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Set-RASReportingSettings")]
    public class SetReportingSettingsCommand :
        RASCmdlet<SetReportingSettingsProcModel, SetReportingSettingsProc>
    { }

    /// <summary>
    /// The Invoke verb shares the ReportingSettings noun with Get and Set. The class name carries a
    /// RAS prefix the others lack, but PowerShell takes the cmdlet name only from the attribute.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke,
    "RASReportingSettings",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Invoke-RASReportingSettings")]
    public class InvokeRASReportingSettingsCommand :
        RASCmdlet<InvokeReportingSettingsProcModel, InvokeReportingSettingsProc>
    { }
}
