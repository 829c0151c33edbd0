/*
 * Declares cmdlets for Windows device groups and their inbound ports as empty RASCmdlet
 * subclasses. Each is bound to a model and a process type from the WinDeviceGroupProc namespace.
 * Get and New declare output types; Set, Add and Remove do not. Every command names a default
 * parameter set, either Name or Id.
 */
using System.Management.Automation;

using RASAdmin.Helpers;

using RASAdminEngine.Processes.WinDeviceGroupProc;

namespace RASAdmin.Commands
{
    #region Windows Device Group

    /// <summary>
    /// Get declares an array of WinDeviceGroup as its output type, so tooling expects a collection
    /// rather than a single object.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASWinDeviceGroup", DefaultParameterSetName = "Name", HelpUri = MainHelpers.HELP_LINK + "#Get-RASWinDeviceGroup")]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.WinDeviceGroup.WinDeviceGroup [] ) )]
    public class GetWinDeviceGroupCommand : RASCmdlet<GetWinDeviceGroupProcModel, GetWinDeviceGroupProc>
    {
    }

    [Cmdlet(VerbsCommon.Set, "RASWinDeviceGroup", DefaultParameterSetName = "Name", HelpUri = MainHelpers.HELP_LINK + "#Set-RASWinDeviceGroup")]
    public class SetWinDeviceGroupCommand : RASCmdlet<SetWinDeviceGroupProcModel, SetWinDeviceGroupProc>
    {
    }

    /// <summary>
    /// New declares the same WinDeviceGroup array type as Get.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASWinDeviceGroup", DefaultParameterSetName = "Name", HelpUri = MainHelpers.HELP_LINK + "#New-RASWinDeviceGroup")]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.WinDeviceGroup.WinDeviceGroup [] ) )]
    public class NewWinDeviceGroupCommand : RASCmdlet<NewWinDeviceGroupProcModel, NewWinDeviceGroupProc>
    {
    }

    /// <summary>
    /// Remove defaults to the Id set, while Get, Set and New default to Name.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASWinDeviceGroup", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Remove-RASWinDeviceGroup")]
    public class RemoveWinDeviceGroupCommand : RASCmdlet<RemoveWinDeviceGroupProcModel, RemoveWinDeviceGroupProc>
    {
    }
    #endregion

    #region Windows Device Group Inbound Ports

    /// <summary>
    /// Inbound port output is declared as an array of WinDeviceGroupInboundPort from the nested
    /// WinDeviceGroup output namespace.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASWinDeviceGroupInboundPort", DefaultParameterSetName = "Name", HelpUri = MainHelpers.HELP_LINK + "#Get-RASWinDeviceGroupInboundPort")]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.WinDeviceGroup.WinDeviceGroupInboundPort [] ) )]
    public class GetWinDeviceGroupInboundPortCommand : RASCmdlet<GetWinDeviceGroupInboundPortProcModel, GetWinDeviceGroupInboundPortProc>
    {
    }

    [Cmdlet(VerbsCommon.Add, "RASWinDeviceGroupInboundPort", DefaultParameterSetName = "Name", HelpUri = MainHelpers.HELP_LINK + "#Add-RASWinDeviceGroupInboundPort")]
    public class AddWinDeviceGroupInboundPortCommand : RASCmdlet<AddWinDeviceGroupInboundPortProcModel, AddWinDeviceGroupInboundPortProc>
    {
    }

    /// <summary>
    /// As with groups, Remove defaults to Id and the other port commands default to Name.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "RASWinDeviceGroupInboundPort", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Remove-RASWinDeviceGroupInboundPort")]
    public class RemoveWinDeviceGroupInboundPortCommand : RASCmdlet<RemoveWinDeviceGroupInboundPortProcModel, RemoveWinDeviceGroupInboundPortProc>
    {
    }
    #endregion
}
