/*
 * Declares miscellaneous cmdlets: settings export and import, license activation, deactivation and
 * details, apply, version lookup, support requests and client IP detection testing. Each class
 * body is empty, so parameters and behavior come from RASCmdlet and the process model and process
 * class passed to it. The attributes set only the cmdlet name, help target, output type and, for
 * one cmdlet, the default parameter set.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.ConnectionBrokerProc;
using RASAdminEngine.Processes.CmdsProc;
using RASAdminEngine.Core.Interfaces;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Declares string as the output type.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "RASExportSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASExportSettings")]
    [OutputType(typeof(string))]
    public class ExportSettingsCommand : RASCmdlet<InvokeExportSettProcModel, InvokeExportSettProc>
    {

    }
    [Cmdlet(VerbsLifecycle.Invoke, "RASImportSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASImportSettings")]
    public class ImportSettingsCommand : RASCmdlet<InvokeImportSettProcModel, InvokeImportSettProc>
    {

    }

    [Cmdlet(VerbsLifecycle.Invoke, "RASLicenseActivate", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASLicenseActivate")]
    public class InvokeLicenseActivateCommand : RASCmdlet<InvokeLicActivateProcModel, InvokeLicenseActivateProc>
    {

    }

    [Cmdlet(VerbsLifecycle.Invoke, "RASLicenseDeactivate", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASLicenseDeactivate")]
    public class InvokeLicenseDeactivateCommand : RASCmdlet<InvokeLicenseDeactivateProcModel, InvokeLicenseDeactivateProc>
    {
    }

    /// <summary>
    /// Declares License as the output type.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASLicenseDetails", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASLicenseDetails")]
    [OutputType(typeof(License))]
    public class GetLicenseDetailsCommand : RASCmdlet<GetLicenseDetailsProcModel, GetLicenseDetailsProc>
    {
    }

    [Cmdlet(VerbsLifecycle.Invoke, "RASApply", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASApply")]
    public class InvokeApplyCommand : RASCmdlet<InvokeApplyProcModel, InvokeApplyProc>
    {
    }

    [Cmdlet(VerbsCommon.Get, "RASVersion", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASVersion")]
    [OutputType(typeof(string))]
    public class GetVersionCommand : RASCmdlet<GetVersionProcModel, GetVersionProc>
    {
    }

    /// <summary>
    /// Lists three output types, EmailSupportRequest, SaveZipSupportRequest and SendSupportReport,
    /// so the cmdlet may write any of the three.
    /// </summary>
    [Cmdlet(VerbsCommunications.Send, "RASSupportRequest", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Send-RASSupportRequest")]
    [OutputType(typeof(EmailSupportRequest), typeof(SaveZipSupportRequest), typeof(SendSupportReport))]
    public class SendSupportRequestCommand : RASCmdlet<SendSupportRequestProcModel, SendSupportRequestProc>
    {

    }

    /// <summary>
    /// The only cmdlet in this file that names a default parameter set, ServiceURL, which
    /// PowerShell uses when the bound parameters do not select one.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "RASTestDetectClientIP", DefaultParameterSetName = "ServiceURL", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASTestDetectClientIP")]
    public class InvokeTestDetectClientIPCommand : RASCmdlet<InvokeTestDetectClientIPProcModel, InvokeTestDetectClientIPProc>
    {
    }
}
