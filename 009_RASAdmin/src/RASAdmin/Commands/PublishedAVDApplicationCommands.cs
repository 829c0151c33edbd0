/*
 * Provides New, Get, Remove and Set cmdlets for published AVD applications. New and Set have their
 * own model types. Get and Remove reuse PubItemGetProcModel and PubItemRemoveProcModel, which the
 * RDS and VDI cmdlets also use, so editing either shared model changes the parameters of those
 * other cmdlets too.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Processes.PubAppProc;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    [Cmdlet("New", "RASPubAVDApp", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#New-RASPubAVDApp")]
    [OutputType(typeof(PubAVDApp))]
    public class NewPubAVDAppCommand : RASCmdlet<NewPubAVDAppProcModel, NewPubAVDAppProc>
    {
    }

    /// <summary>
    /// Get defaults to the Name parameter set, while Remove and Set default to Id and New names no
    /// default set.
    /// </summary>
    [Cmdlet("Get", "RASPubAVDApp", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubAVDApp")]
    [OutputType(typeof(PubAVDApp))]
    public class GetPubAVDAppCommand : RASCmdlet<PubItemGetProcModel, GetPubAVDAppProc>
    {
    }

    [Cmdlet("Remove", "RASPubAVDApp", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASPubAVDApp")]
    public class RemovePubAVDAppCommand : RASCmdlet<PubItemRemoveProcModel, RemovePubAVDAppProc>
    {
    }

    [Cmdlet("Set", "RASPubAVDApp", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASPubAVDApp")]
    public class SetPubAVDAppCommand : RASCmdlet<SetPubAVDAppProcModel, SetPubAVDAppProc>
    {
    }


}
