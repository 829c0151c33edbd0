/*
 * Provides the New, Get, Remove and Set cmdlets for published RDS applications, each an empty
 * RASCmdlet subclass. New and Set carry RDS-specific models. Get and Remove share the generic
 * published-item models with the AVD and VDI variants and differ only in their process type.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Processes.PubAppProc;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    [Cmdlet("New", "RASPubRDSApp", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#New-RASPubRDSApp")]
    [OutputType(typeof(PubRDSApp))]
    public class NewPubRDSAppCommand : RASCmdlet<NewPubRDSAppProcModel, NewPubRDSAppProc>
    {
    }

    /// <summary>
    /// Lookup defaults to the Name parameter set; the cmdlets that change or delete an item default
    /// to Id instead.
    /// </summary>
    [Cmdlet("Get", "RASPubRDSApp", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubRDSApp")]
    [OutputType(typeof(PubRDSApp))]
    public class GetPubRDSAppCommand : RASCmdlet<PubItemGetProcModel, GetPubRDSAppProc>
    {
    }

    [Cmdlet("Remove", "RASPubRDSApp", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASPubRDSApp")]
    public class RemovePubRDSAppCommand : RASCmdlet<PubItemRemoveProcModel, RemovePubRDSAppProc>
    {
    }

    [Cmdlet("Set", "RASPubRDSApp", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASPubRDSApp")]
    public class SetPubRDSAppCommand : RASCmdlet<SetPubRDSAppProcModel, SetPubRDSAppProc>
    {
    }


}
