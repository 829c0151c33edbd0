/*
 * Declares the connection broker cmdlets: create, remove, get, set, priority, promote to primary,
 * invoke, status, and the auto-promotion, default site and API settings. Each class has an empty
 * body and takes its behavior from RASCmdlet, typed by a broker-specific process model and process
 * class. Most classes also carry a CmdletAlias attribute that pairs the same verb with a shorter
 * RASBroker noun and APIVersion.Ignore. Invoke-RASConnectionBroker and the default and API
 * settings cmdlets have no alias.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdmin.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ConnectionBrokers;
using RASAdminEngine.Processes.ConnectionBrokerProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Defaults to the Server parameter set, as do Get, Set and Status. The cmdlets that act on a
    /// broker by Id default to Id.
    /// </summary>
    [
        Cmdlet(VerbsCommon.New, "RASConnectionBroker", DefaultParameterSetName = "Server", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#New-RASConnectionBroker"),
        OutputType(typeof(ConnectionBroker))
    ]
    [CmdletAlias("New", "RASBroker", APIVersion.Ignore)]
    public class NewConnectionBrokerCommand : RASCmdlet<NewConnectionBrokerProcModel, NewConnectionBrokerProc>
    {
    }

    /// <summary>
    /// Declares no OutputType. CmdletAlias sits in the same attribute list as Cmdlet, which in C#
    /// has the same effect as a separate list.
    /// </summary>
    [
        Cmdlet(VerbsCommon.Remove, "RASConnectionBroker", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASConnectionBroker"),
        CmdletAlias("Remove", "RASBroker", APIVersion.Ignore)
    ]
    public class RemoveConnectionBrokerCommand : RASCmdlet<RemoveConnectionBrokerProcModel, RemoveConnectionBrokerProc>
    {
    }

    /// <summary>
    /// Uses the same default parameter set, output type and alias noun as New-RASConnectionBroker.
    /// </summary>
    [
        Cmdlet(VerbsCommon.Get, "RASConnectionBroker", DefaultParameterSetName = "Server", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASConnectionBroker"),
        OutputType(typeof(ConnectionBroker))
    ]
    [CmdletAlias("Get", "RASBroker", APIVersion.Ignore)]
    public class GetConnectionBrokerCommand : RASCmdlet<GetConnectionBrokerProcModel, GetConnectionBrokerProc>
    {

    }

    /// <summary>
    /// Declares no output type and defaults to the Server parameter set, like the Get cmdlet.
    /// </summary>
    [
        Cmdlet(VerbsCommon.Set, "RASConnectionBroker", DefaultParameterSetName = "Server", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASConnectionBroker"),
        CmdletAlias("Set", "RASBroker", APIVersion.Ignore)
    ]
    public class SetConnectionBrokerCommand : RASCmdlet<SetConnectionBrokerProcModel, SetConnectionBrokerProc>
    {

    }

    /// <summary>
    /// Uses the alias noun RASBrokerPriority and defaults to the Id parameter set.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASConnectionBrokerPriority", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASConnectionBrokerPriority")]
    [CmdletAlias("Set", "RASBrokerPriority", APIVersion.Ignore)]
    public class SetConnectionBrokerPriorityCommand : RASCmdlet<SetConnectionBrokerPriorityProcModel, SetConnectionBrokerPriorityProc>
    {

    }

    /// <summary>
    /// Uses the alias noun RASBrokerPromoteToPrimary, defaults to Id and declares no output type.
    /// </summary>
    [
        Cmdlet(VerbsLifecycle.Invoke, "RASConnectionBrokerPromoteToPrimary", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASConnectionBrokerPromoteToPrimary"),
        CmdletAlias("Invoke", "RASBrokerPromoteToPrimary", APIVersion.Ignore)
    ]
    public class InvokeConnectionBrokerPromoteToPrimaryCommand : RASCmdlet<InvokeConnectionBrokerPromoteProcModel, InvokeConnectionBrokerPromoteProc>
    {

    }

    /// <summary>
    /// Unlike the broker cmdlets above it, has no CmdletAlias. It defaults to Id.
    /// </summary>
    [
        Cmdlet(VerbsLifecycle.Invoke, "RASConnectionBroker", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Invoke-RASConnectionBroker")
    ]
    public class InvokeConnectionBrokerCommand : RASCmdlet<InvokeConnectionBrokerProcModel, InvokeConnectionBrokerProc>
    {
    }


    /// <summary>
    /// Declares ConnectionBrokerSysInfo as output, with Cmdlet, OutputType and CmdletAlias in one
    /// attribute list.
    /// </summary>
    [
        Cmdlet(VerbsCommon.Get, "RASConnectionBrokerStatus", DefaultParameterSetName = "Server", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASConnectionBrokerStatus"),
        OutputType(typeof(ConnectionBrokerSysInfo)),
        CmdletAlias("Get", "RASBrokerStatus", APIVersion.Ignore)
    ]
    public class GetConnectionBrokerStatusCommand : RASCmdlet<GetConnectionBrokerStatusProcModel, GetConnectionBrokerStatusProc>
    {

    }

    /// <summary>
    /// Names no default parameter set and declares ConnectionBrokerAutoPromotion as output.
    /// </summary>
    [
        Cmdlet(VerbsCommon.Get, "RASConnectionBrokerAutoPromotionSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASConnectionBrokerAutoPromotionSettings"),
        OutputType(typeof(ConnectionBrokerAutoPromotion)),
        CmdletAlias("Get", "RASBrokerAutoPromotionSettings", APIVersion.Ignore)
    ]
    public class GetConnectionBrokerAutoPromotionSettingsCommand : RASCmdlet<GetConnectionBrokerAutoPromotionSettingsProcModel, GetConnectionBrokerAutoPromotionSettingsProc>
    {
    }

    /// <summary>
    /// Uses the alias noun RASBrokerAutoPromotionSettings, matching the Get cmdlet, and declares no
    /// output type.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASConnectionBrokerAutoPromotionSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASConnectionBrokerAutoPromotionSettings")]
    [CmdletAlias("Set", "RASBrokerAutoPromotionSettings", APIVersion.Ignore)]
    public class SetConnectionBrokerAutoPromotionSettingsCommand : RASCmdlet<SetConnectionBrokerAutoPromotionSettingsProcModel, SetConnectionBrokerAutoPromotionSettingsProc>
    {
    }

    /// <summary>
    /// From here to the end of the file, the cmdlets carry no CmdletAlias. This one declares
    /// ConnectionBrokerDefaultSiteSettings as output.
    /// </summary>
    [
        Cmdlet(VerbsCommon.Get, "RASConnectionBrokerDefaultSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASConnectionBrokerDefaultSettings"),
        OutputType(typeof(ConnectionBrokerDefaultSiteSettings))
    ]
    public class GetConnectionBrokerDefaultSettingsCommand : RASCmdlet<GetConnectionBrokerDefaultSettingsProcModel, GetConnectionBrokerDefaultSettingsProc>
    {
    }

    /// <summary>
    /// The Set counterpart, with no output type and no default parameter set.
    /// </summary>
    [
        Cmdlet(VerbsCommon.Set, "RASConnectionBrokerDefaultSettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASConnectionBrokerDefaultSettings")
    ]
    public class SetConnectionBrokerDefaultSettingsCommand : RASCmdlet<SetConnectionBrokerDefaultSettingsProcModel, SetConnectionBrokerDefaultSettingsProc>
    {

    }

    /// <summary>
    /// Declares CBAPISettings as output and has no alias.
    /// </summary>
    [
        Cmdlet(VerbsCommon.Get, "RASConnectionBrokerAPISettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASConnectionBrokerAPISettings"),
        OutputType(typeof(CBAPISettings))
    ]
    public class GetConnectionBrokerAPISettingsCommand : RASCmdlet<GetConnectionBrokerAPISettingsProcModel, GetConnectionBrokerAPISettingsProc>
    {

    }

    /// <summary>
    /// The Set counterpart for API settings, with no output type, alias or default parameter set.
    /// </summary>
    [
        Cmdlet(VerbsCommon.Set, "RASConnectionBrokerAPISettings", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Set-RASConnectionBrokerAPISettings")
    ]
    public class SetConnectionBrokerAPISettingsCommand : RASCmdlet<SetConnectionBrokerAPISettingsProcModel, SetConnectionBrokerAPISettingsProc>
    {

    }

}
