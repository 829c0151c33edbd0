/*
 * Groups cmdlets that act on publishing as a whole rather than on one item type: default settings,
 * generic published items, item filters and effective access. As in the type-specific files, each
 * class is an empty RASCmdlet subclass, and its behaviour lives in the paired model and process
 * types from PublishingProc. The regions only group related cmdlets in the source and have no
 * effect on how PowerShell registers or runs them.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdmin.Commands
{

    #region Default settings

    /// <summary>
    /// Neither default-settings cmdlet names a default parameter set, so PowerShell resolves the
    /// set from the supplied arguments.
    /// </summary>
    [Cmdlet("Get", "RASPubDefaultSettings", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubDefaultSettings")]
    [OutputType(typeof(PubDefaultSettings))]
    public class GetPubDefaultSettingsCommand : RASCmdlet<GetPubDefaultSettingsProcModel, GetPubDefaultSettingsProc>
    {
    }

    [Cmdlet("Set", "RASPubDefaultSettings", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASPubDefaultSettings")]
    public class SetPubDefaultSettingsCommand : RASCmdlet<SetPubDefaultSettingsProcModel, SetPubDefaultSettingsProc>
    {
    }

    #endregion

    #region Pub items

    /// <summary>
    /// Several OutputType entries tell PowerShell tooling that this Get may return any of the
    /// listed published item kinds, from folders to RDS, AVD, VDI and PC applications.
    /// </summary>
    [Cmdlet("Get", "RASPubItem", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubItem")]
    [OutputType(typeof(PubPCApp), typeof(PubFolder), typeof(PubRDSApp), typeof(PubAVDApp), typeof(PubVDIApp))]
    public class GetPubItemCommand : RASCmdlet<GetPubItemProcModel, GetPubItemProc>
    {
    }

    [Cmdlet("Set", "RASPubItem", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASPubItem")]
    public class SetPubItemCommand : RASCmdlet<SetPubItemProcModel, SetPubItemProc>
    {
    }

    /// <summary>
    /// Remove reuses PubItemRemoveProcModel, the same model the type-specific Remove cmdlets take,
    /// but pairs it with the generic RemovePubItemProc.
    /// </summary>
    [Cmdlet("Remove", "RASPubItem", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASPubItem")]
    public class RemovePubItemCommand : RASCmdlet<PubItemRemoveProcModel, RemovePubItemProc>
    {
    }

    /// <summary>
    /// Icons come back as RASFiles rather than as a published item type.
    /// </summary>
    [Cmdlet("Get", "RASPubItemIcon", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubItemIcon")]
    [OutputType(typeof(RASFiles))]
    public class GetPubItemIconCommand : RASCmdlet<GetPubItemIconProcModel, GetPubItemIconProc>
    {
    }

    /// <summary>
    /// PowerShell takes the exposed names Copy-RASPubItem and Move-RASPubItem from the Cmdlet
    /// attributes, so these class names, which lack the Command suffix, do not change what users
    /// type.
    /// </summary>
    [Cmdlet("Copy", "RASPubItem", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Copy-RASPubItem")]
    [OutputType(typeof(PubPCApp), typeof(PubFolder), typeof(PubRDSApp), typeof(PubAVDApp), typeof(PubVDIApp))]
    public class CopyPubItem : RASCmdlet<CopyPubItemProcModel, CopyPubItemProc>
    {
    }

    [Cmdlet("Move", "RASPubItem", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Move-RASPubItem")]
    public class MovePubItem : RASCmdlet<MovePubItemProcModel, MovePubItemProc>
    {
    }

    /// <summary>
    /// Invoke uses the noun RASPubItemCmd, so it does not share the RASPubItem noun with the other
    /// item cmdlets.
    /// </summary>
    [Cmdlet("Invoke", "RASPubItemCmd", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Invoke-RASPubItemCmd")]
    public class InvokePubItemCmdCommand : RASCmdlet<InvokePubItemProcModel, InvokePubItemProc>
    {
    }

    #endregion

    #region Pub item filter

    /// <summary>
    /// The output type is written with its full namespace because Core.OutputModels.Assignment is
    /// not among the using directives.
    /// </summary>
    [Cmdlet("Get", "RASPubItemFilter", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubItemFilter")]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.Assignment.PubItemFilter))]
    public class GetPubItemFilterCommand : RASCmdlet<GetPubItemFilterProcModel, GetPubItemFilterProc>
    {
    }

    [Cmdlet("Set", "RASPubItemFilter", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASPubItemFilter")]
    public class SetPubItemFilterCommand : RASCmdlet<SetPubItemFilterProcModel, SetPubItemFilterProc>
    {
    }

    #endregion

    /// <summary>
    /// Declared output is an array of unsigned integers rather than a model object; this cmdlet
    /// names no default parameter set.
    /// </summary>
    [Cmdlet("Get", "RASPubEffectiveAccess", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubEffectiveAccess")]
    [OutputType(typeof(uint[]))]
    public class GetPubEffectiveAccessCommand : RASCmdlet<GetPubEffectiveAccessProcModel, GetPubEffectiveAccessProc>
    {
    }
}
