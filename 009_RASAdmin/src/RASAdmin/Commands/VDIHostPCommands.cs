/*
 * Declares cmdlets for VDI hosts, persistent hosts and default settings as empty RASCmdlet
 * subclasses, each naming a parameter model and a process type. Only the Get commands declare an
 * OutputType; Remove, Set and Invoke declare none. Several commands set a default parameter set,
 * which binding falls back on when the supplied parameters fit more than one set.
 */
using System.Management.Automation;

using RASAdmin.Helpers;

using RASAdminEngine.Processes.VDIHostProc;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Id is the default set, so that name must match a set declared on this command's parameters
    /// for the fallback to apply.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASVDIHost", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Remove-RASVDIHost")]
    public class RemoveVDIHostCommand : RASCmdlet<RemoveVDIHostProcModel, RemoveVDIHostProc>
    {
    }

    [Cmdlet(VerbsCommon.Get, "RASVDIHost", HelpUri = MainHelpers.HELP_LINK + "#Get-RASVDIHost" )]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.VDIHost ) )]
    public class GetVDIHostCommand : RASCmdlet<GetVDIHostProcModel, GetVDIHostProc>
    {
    }

    /// <summary>
    /// Invoke-RASVDIHost defaults to the ProviderId set rather than Id.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "RASVDIHost", DefaultParameterSetName = "ProviderId", HelpUri = MainHelpers.HELP_LINK + "#Invoke-RASVDIHost")]
    public class InvokeVDIHostCommand : RASCmdlet<InvokeVDIHostProcModel, InvokeVDIHostProc>
    {
    }
    /// <summary>
    /// The output type is an array of VDIPersistentHost, while Get-RASVDIHost declares a single
    /// VDIHost.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASVDIPersistentHost", HelpUri = MainHelpers.HELP_LINK + "#Get-RASVDIPersistentHost")]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.VDIPersistentHost [] ) )]
    public class GetVDIPersistentHostCommand : RASCmdlet<GetVDIPersistentHostProcModel, GetVDIPersistentHostProc>
    {
    }
    [Cmdlet(VerbsCommon.Remove, "RASVDIPersistentHost", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Remove-RASVDIPersistentHost")]
    public class RemoveVDIPersistentHostCommand : RASCmdlet<RemoveVDIPersistentHostProcModel, RemoveVDIPersistentHostProc>
    {
    }
    /// <summary>
    /// Set-RASVDIPersistentHost defaults to the User set, while Remove defaults to Id and Get names
    /// no default.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASVDIPersistentHost", HelpUri = MainHelpers.HELP_LINK + "#Set-RASVDIPersistentHost", DefaultParameterSetName = "User")]
    public class SetVDIPersistentHostCommand : RASCmdlet<SetVDIPersistentHostProcModel, SetVDIPersistentHostProc>
    {
    }

    /// <summary>
    /// The model type here is GetVDIProcModel and the process is GetVDIDefaultSettingsProc; the
    /// output is declared as a single VDIDefaultSettings object.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASVDIDefaultSettings", HelpUri = MainHelpers.HELP_LINK + "#Get-RASVDIDefaultSettings")]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.VDIDefaultSettings ) )]
    public class GetVDIDefaultSettingsCommand : RASCmdlet<GetVDIProcModel, GetVDIDefaultSettingsProc>
    {
    }
    [Cmdlet(VerbsCommon.Set, "RASVDIDefaultSettings", HelpUri = MainHelpers.HELP_LINK + "#Set-RASVDIDefaultSettings")]
    public class SetVDIDefaultSettingsCommand : RASCmdlet<SetVDIDefaultSettingsProcModel, SetVDIDefaultSettingsProc>
    {
    }
}
