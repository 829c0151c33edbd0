/*
 * Supplies New, Get, Remove and Set cmdlets for published VDI desktops. Each class is empty and
 * derives from RASCmdlet with a model and a process type. Get and Remove reuse the shared
 * published-item models and pair them with VDI desktop processes, which keeps their parameters
 * aligned with the other published-item cmdlets.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Processes.PubDesktopProc;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    [Cmdlet("New", "RASPubVDIDesktop", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#New-RASPubVDIDesktop")]
    [OutputType(typeof(PubVDIDesktop))]
    public class NewPubVDIDesktopCommand : RASCmdlet<NewPubVDIDesktopProcModel, NewPubVDIDesktopProc>
    {
    }

    /// <summary>
    /// Get defaults to the Name parameter set; Remove and Set, which act on an existing item,
    /// default to Id.
    /// </summary>
    [Cmdlet("Get", "RASPubVDIDesktop", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubVDIDesktop")]
    [OutputType(typeof(PubVDIDesktop))]
    public class GetPubVDIDesktopCommand : RASCmdlet<PubItemGetProcModel, GetPubVDIDesktopProc>
    {
    }

    [Cmdlet("Remove", "RASPubVDIDesktop", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASPubVDIDesktop")]
    public class RemovePubVDIDesktopCommand : RASCmdlet<PubItemRemoveProcModel, RemovePubVDIDesktopProc>
    {
    }

    [Cmdlet("Set", "RASPubVDIDesktop", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASPubVDIDesktop")]
    public class SetPubVDIDesktopCommand : RASCmdlet<SetPubVDIDesktopProcModel, SetPubVDIDesktopProc>
    {
    }


}
