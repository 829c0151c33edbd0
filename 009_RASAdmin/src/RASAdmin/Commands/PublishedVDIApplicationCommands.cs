/*
 * Provides New, Get, Remove and Set cmdlets for published VDI applications as empty RASCmdlet
 * subclasses. New and Set use VDI-specific models. Get and Remove use the common published-item
 * models, so any change to those models also alters the matching AVD and RDS cmdlets.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Processes.PubAppProc;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    [Cmdlet("New", "RASPubVDIApp", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#New-RASPubVDIApp")]
    [OutputType(typeof(PubVDIApp))]
    public class NewPubVDIAppCommand : RASCmdlet<NewPubVDIAppProcModel, NewPubVDIAppProc>
    {
    }

    /// <summary>
    /// Get defaults to the Name parameter set, while Remove and Set default to Id and New names no
    /// default.
    /// </summary>
    [Cmdlet("Get", "RASPubVDIApp", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubVDIApp")]
    [OutputType(typeof(PubVDIApp))]
    public class GetPubVDIAppCommand : RASCmdlet<PubItemGetProcModel, GetPubVDIAppProc>
    {
    }

    [Cmdlet("Remove", "RASPubVDIApp", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASPubVDIApp")]
    public class RemovePubVDIAppCommand : RASCmdlet<PubItemRemoveProcModel, RemovePubVDIAppProc>
    {
    }

    [Cmdlet("Set", "RASPubVDIApp", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASPubVDIApp")]
    public class SetPubVDIAppCommand : RASCmdlet<SetPubVDIAppProcModel, SetPubVDIAppProc>
    {
    }


}
