/*
 * Registers four cmdlets for server attributes of published RDS applications. Each is a sealed,
 * empty subclass of RASCmdlet bound to its own model and process type from PubAppProc. Sealing
 * means any change in behaviour has to go into those model and process types.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PubAppProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Unlike the Get cmdlet, which declares an array of PubAppAttr, this Set cmdlet declares a
    /// whole PubRDSApp as its output type.
    /// </summary>
    [Cmdlet("Set", "RASPubRDSAppServerAttr", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASPubRDSAppServerAttr")]
    [OutputType(typeof(PubRDSApp))]
    public sealed class SetPubRDSAppServerAttrCommand : RASCmdlet<SetPubRDSAppServerAttrProcModel, SetPubRDSAppServerAttrProc>
    {
    }

    /// <summary>
    /// Add and Remove name no default parameter set, so PowerShell resolves their set from the
    /// arguments alone, whereas Set and Get default to Id.
    /// </summary>
    [Cmdlet("Add", "RASPubRDSAppServerAttr", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Add-RASPubRDSAppServerAttr")]
    public sealed class AddPubRDSAppServerAttrCommand : RASCmdlet<AddPubRDSAppServerAttrProcModel, AddPubRDSAppServerAttrProc>
    {
    }

    [Cmdlet("Get", "RASPubRDSAppServerAttr", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubRDSAppServerAttr",
    DefaultParameterSetName = "Id")]
    [OutputType(typeof(PubAppAttr[]))]
    public sealed class GetPubRDSAppServerAttrCommand : RASCmdlet<GetPubRDSAppServerAttrProcModel, GetPubRDSAppServerAttrProc>
    {

    }

    [Cmdlet("Remove", "RASPubRDSAppServerAttr", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASPubRDSAppServerAttr")]
    public sealed class RemovePubRDSAppServerAttrCommand : RASCmdlet<RemovePubRDSAppServerAttrProcModel, RemovePubRDSAppServerAttrProc>
    {
    }
}
