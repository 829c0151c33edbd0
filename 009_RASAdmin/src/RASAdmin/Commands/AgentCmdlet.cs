/*
 * Exposes cmdlets for querying, updating, removing and diagnosing agents, for setting their log
 * level, and for clearing or retrieving their logs. Each class is an empty subclass of RASCmdlet
 * that pairs a process-model type with an engine process type. The Cmdlet and OutputType
 * attributes hold all of the metadata PowerShell sees, and most of these cmdlets default to the
 * "Server" parameter set.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using RASAdminEngine.Processes.AgentProc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AgentDiagnostic;
using RASAdminEngine.Processes.ProviderProc;
using RASAdminEngine.Core.OutputModels.ProviderSystemInfo;

namespace RASAdmin.Commands
{
    /// <summary>
    /// The OutputType list only declares the possible result types for tab completion and help; it
    /// does not limit what the process writes. Some types are spelled with full namespace paths,
    /// such as TemplateStatus, which names both a namespace segment and a class.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "Agent", DefaultParameterSetName = "ServerType", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "Agent")]
    [OutputType(typeof(GatewaySysInfo))]
    [OutputType(typeof(ConnectionBrokerSysInfo))]
    [OutputType(typeof(RDSHostSysInfo))]
    [OutputType(typeof(SiteSysInfo))]
    [OutputType(typeof(ProviderSysInfo))]
    [OutputType(typeof(GuestAgentInfo))]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.Template.TemplateStatus.TemplateStatus))]
    [OutputType(typeof(HALBVirtualServerStatus))]
    [OutputType(typeof(HALBDeviceStatus))]
    [OutputType(typeof(RDSHostPoolStatus))]
    [OutputType(typeof(VDIHostSysInfo))]
    [OutputType(typeof(AVDHostSysInfo))]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.AVD.AVDHostPoolStatus))]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.AVD.AVDWorkspaceStatus))]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.VDI.VDIStatus.VDIHostPoolStatus))]
    public class GetAgentCommand : RASCmdlet<GetAgentProcModel, GetAgentProc> { }


    /// <summary>
    /// Update and remove both use ExecuteAgentProcModel and differ only in the process type, so a
    /// parameter change to that model changes both cmdlets.
    /// </summary>
    [Cmdlet(VerbsData.Update, Constants.NounPrefix + "Agent", DefaultParameterSetName = "Server", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "Agent")]
    public class UpdateAgentCommand : RASCmdlet<ExecuteAgentProcModel, InvokeUpdateAgentProc> { }


    [Cmdlet(VerbsCommon.Remove, Constants.NounPrefix + "Agent", DefaultParameterSetName = "Server", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "Agent")]
    public class RemoveAgentCommand : RASCmdlet<ExecuteAgentProcModel, InvokeRemoveAgentProc> { }


    [Cmdlet(VerbsCommon.Set, Constants.NounPrefix + "AgentLogLevel", DefaultParameterSetName = "Server", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AgentLogLevel")]
    public class SetAgentLogLevelCommand : RASCmdlet<SetAgentLogLevelProcModel, SetAgentLogLevelProc> { }

    /// <summary>
    /// PowerShell names the cmdlet from the attribute, as Invoke- plus NounPrefix plus
    /// ClearAgentLogs, not from the class name ClearRASAgentLogsCommand.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, Constants.NounPrefix + "ClearAgentLogs", DefaultParameterSetName = "Server", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "ClearAgentLogs")]
    public class ClearRASAgentLogsCommand : RASCmdlet<BaseAgentLogProcModel, ClearAgentLogProc> { }

    /// <summary>
    /// Retrieved logs are declared as a RASFiles object, the same type the certificate export
    /// cmdlet declares.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, Constants.NounPrefix + "RetrieveAgentLogs", DefaultParameterSetName = "Server", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "RetrieveAgentLogs")]
    [OutputType(typeof(RASFiles))]
    public class RetrieveRASAgentLogsCommand : RASCmdlet<RetrieveAgentLogProcModel, RetrieveAgentLogProc> { }

    /// <summary>
    /// No DefaultParameterSetName is set here, so PowerShell has no fallback when a call's
    /// arguments match more than one parameter set.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Constants.NounPrefix + "AgentDiagnostic", HelpUri = Constants.CmdletDocPage + "#" + Constants.NounPrefix + "AgentDiagnostic")]
    [OutputType(typeof(RDSAgentDiagnostic))]
    [OutputType(typeof(ProviderAgentDiagnostic))]
    [OutputType(typeof(GatewayAgentDiagnostic))]
    [OutputType(typeof(GuestAgentDiagnostic))]
    [OutputType(typeof(BrokerAgentDiagnostic))]
    [OutputType(typeof(HALBDeviceAgentDiagnostic))]
    [OutputType(typeof(EnrollmentServerAgentDiagnostic))]
    public class GetAgentDiagnosticCommand : RASCmdlet<GetAgentDiagnosticProcModel, GetAgentDiagnosticProc> { }
}
