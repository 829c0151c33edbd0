/*
 * Defines the cmdlets for RDS hosts, host pools, pool members, default settings, status, and
 * session, process and host commands. Every class is empty and inherits from RASCmdlet, closed
 * over a model type that carries the input and a process type that does the work. The Cmdlet
 * attribute fixes the PowerShell verb-noun name and the fallback parameter set. Most fallback sets
 * come from constants on the process classes, so the names stay next to the parameters that use
 * them. OutputType is declarative only and is set just on the New and Get cmdlets here.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// New-RASRDSHost falls back to the process's Server set when the supplied parameters fit more
    /// than one set.
    /// </summary>
    [Cmdlet(
        VerbsCommon.New,
        "RASRDSHost",
        DefaultParameterSetName = NewRDSHostProc.ParameterSet_Server,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#New-RASRDSHost"
        )]
    [OutputType(typeof(RDSHost))]
    public class NewRDSHostCommand :
        RASCmdlet<NewRDSHostProcModel, NewRDSHostProc>
    { }

    /// <summary>
    /// Remove falls back to an Id set, whereas New, Get and Set for hosts fall back to a Server
    /// set.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove,
            "RASRDSHost",
            DefaultParameterSetName = RemoveRDSHostProc.ParameterSet_Id,
            HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Remove-RASRDSHost")]
    public class RemoveRDSHostCommand :
        RASCmdlet<RemoveRDSHostProcModel, RemoveRDSHostProc>
    { }

    [Cmdlet(
        VerbsCommon.Get,
        "RASRDSHost",
        DefaultParameterSetName = GetRDSHostProc.ParameterSet_Server,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASRDSHost"
        )]
    [OutputType(typeof(RDSHost))]
    public class GetRDSHostCommand :
        RASCmdlet<GetRDSHostProcModel, GetRDSHostProc>
    { }

    [Cmdlet(
        VerbsCommon.Set,
        "RASRDSHost",
        DefaultParameterSetName = SetRDSHostProc.ParameterSet_Server,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Set-RASRDSHost"
        )]
    public class SetRDSHostCommand :
        RASCmdlet<SetRDSHostProcModel, SetRDSHostProc>
    { }

    /// <summary>
    /// Host pool creation falls back to the process's ParameterSet__AllParameterSets constant
    /// rather than a named Id or Name set.
    /// </summary>
    [Cmdlet(
        VerbsCommon.New,
        "RASRDSHostPool",
        DefaultParameterSetName = NewRDSHostPoolProc.ParameterSet__AllParameterSets,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#New-RASRDSHostPool"
        )]
    [OutputType(typeof(RDSHostPool))]
    public class NewRDSHostPoolCommand :
        RASCmdlet<NewRDSHostPoolProcModel, NewRDSHostPoolProc>
    { }

    [Cmdlet(VerbsCommon.Remove,
            "RASRDSHostPool",
            DefaultParameterSetName = RemoveRDSHostPoolProc.ParameterSet_Id,
            HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Remove-RASRDSHostPool"
            )]
    public class RemoveRDSHostPoolCommand :
        RASCmdlet<RemoveRDSHostPoolProcModel, RemoveRDSHostPoolProc>
    { }

    [Cmdlet(
        VerbsCommon.Get,
        "RASRDSHostPool",
        DefaultParameterSetName = GetRDSHostPoolProc.ParameterSet_Name,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASRDSHostPool"
        )]
    [OutputType(typeof(RDSHostPool))]
    public class GetRDSHostPoolCommand :
        RASCmdlet<GetRDSHostPoolProcModel, GetRDSHostPoolProc>
    { }

    [Cmdlet(
        VerbsCommon.Set,
        "RASRDSHostPool",
        DefaultParameterSetName = SetRDSHostPoolProc.ParameterSet_Name,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Set-RASRDSHostPool"
        )]
    public class SetRDSHostPoolCommand :
        RASCmdlet<SetRDSHostPoolProcModel, SetRDSHostPoolProc>
    { }

    /// <summary>
    /// Moving pool members falls back to a set named for a host pool name combined with an RDS
    /// server, taken from the process class.
    /// </summary>
    [Cmdlet(
        VerbsCommon.Move,
        "RASRDSHostPoolMember",
        DefaultParameterSetName = MoveRDSHostPoolMemberProc.ParameterSet_HostPoolNameWithRDSServer,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Move-RASRDSHostPoolMember"
        )]
    public class MoveRDSHostPoolMemberCommand :
        RASCmdlet<MoveRDSHostPoolMemberProcModel, MoveRDSHostPoolMemberProc>
    { }

    /// <summary>
    /// Pool members are declared as RDSHost output, the same type Get-RASRDSHost declares.
    /// </summary>
    [Cmdlet(
        VerbsCommon.Get,
        "RASRDSHostPoolMember",
        DefaultParameterSetName = GetRDSHostPoolMemberProc.ParameterSet_Name,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASRDSHostPoolMember"
        )]
    [OutputType(typeof(RDSHost))]
    public class GetRDSHostPoolMemberCommand :
        RASCmdlet<GetRDSHostPoolMemberProcModel, GetRDSHostPoolMemberProc>
    { }

    [Cmdlet(
        VerbsCommon.Get,
        "RASRDSHostPoolStatus",
        DefaultParameterSetName = GetRDSHostPoolStatusProc.ParameterSet_Name,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASRDSHostPoolStatus"
        )]
    [OutputType(typeof(RDSHostPoolStatus))]
    public class GetRDSHostPoolStatusCommand :
        RASCmdlet<GetRDSHostPoolStatusProcModel, GetRDSHostPoolStatusProc>
    { }

    /// <summary>
    /// The PowerShell name is Invoke-RASRDSHostPoolCmd, taken from the attribute, even though the
    /// class name omits "Cmd".
    /// </summary>
    [Cmdlet(
        VerbsLifecycle.Invoke,
        "RASRDSHostPoolCmd",
        DefaultParameterSetName = InvokeRDSHostPoolCmdProc.ParameterSet_Id,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Invoke-RASRDSHostPoolCmd"
        )]
    public class InvokeRDSHostPoolCommand :
        RASCmdlet<InvokeRDSHostPoolCmdProcModel, InvokeRDSHostPoolCmdProc>
    { }

    /// <summary>
    /// Neither default-settings cmdlet names a default parameter set, so PowerShell uses its
    /// implicit one.
    /// </summary>
    [Cmdlet(VerbsCommon.Get,
        "RASRDSDefaultSettings",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASRDSDefaultSettings")]
    [OutputType(typeof(RDSDefaultSiteSettings))]
    public class GetRDSDefaultSettingsCommand :
        RASCmdlet<GetRDSDefaultSettingsProcModel, GetRDSDefaultSettingsProc>
    { }

    [Cmdlet(
        VerbsCommon.Set,
        "RASRDSDefaultSettings",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Set-RASRDSDefaultSettings"
        )]
    public class SetRDSDefaultSettingsCommand :
        RASCmdlet<SetRDSDefaultSettingsProcModel, SetRDSDefaultSettingsProc>
    { }

    /// <summary>
    /// Three output types are declared, so callers and tooling should expect any of RDSHostSysInfo,
    /// RDSHostSysInfoSession or RDSHostSysInfoSessionApp from this cmdlet.
    /// </summary>
    [Cmdlet(
        VerbsCommon.Get,
        "RASRDSHostStatus",
        DefaultParameterSetName = GetRDSHostStatusProc.ParameterSet_Server,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASRDSHostStatus"
        )]
    [OutputType(typeof(RDSHostSysInfo), typeof(RDSHostSysInfoSession), typeof(RDSHostSysInfoSessionApp))]
    public class GetRDSHostStatusCommand :
        RASCmdlet<GetRDSHostStatusProcModel, GetRDSHostStatusProc>
    { }

    /// <summary>
    /// Session commands fall back to the process's RDSId constant.
    /// </summary>
    [Cmdlet(
        VerbsLifecycle.Invoke,
        "RASRDSHostSessionCmd",
        DefaultParameterSetName = InvokeRDSHostSessionCmdProc.ParameterSet_RDSId,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Invoke-RASRDSHostSessionCmd"
        )]
    public class InvokeRDSHostSessionCmdCommand :
        RASCmdlet<InvokeRDSHostSessionCmdProcModel, InvokeRDSHostSessionCmdProc>
    { }

    /// <summary>
    /// This default is the literal "RDSId" rather than a process constant. It must match the
    /// parameter set names on this cmdlet exactly, or binding cannot use it as the default.
    /// </summary>
    [Cmdlet(
        VerbsLifecycle.Invoke,
        "RASRDSHostProcessCmd",
        DefaultParameterSetName = "RDSId",
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Invoke-RASRDSHostProcessCmd"
        )]
    public class InvokeRDSHostProcessCmdCommand :
        RASCmdlet<InvokeRDSHostProcessProcModel, InvokeRDSHostProcessCmdProc>
    { }

    /// <summary>
    /// Host commands fall back to an Id set, which differs from the RDSId default of the session
    /// and process commands.
    /// </summary>
    [Cmdlet(
        VerbsLifecycle.Invoke,
        "RASRDSHostCmd",
        DefaultParameterSetName = InvokeRDSHostCmdProc.ParameterSet_Id,
        HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Invoke-RASRDSHostCmd"
        )]
    public class InvokeRDSHostCmdCommand :
        RASCmdlet<InvokeRDSHostCmdProcModel, InvokeRDSHostCmdProc>
    { }
}
