/*
 * Supplies New, Get, Set and Remove cmdlets for published RDS desktops. Every class is empty and
 * inherits from RASCmdlet, paired with a process type from PubDesktopProc. Get and Remove take the
 * shared PubItemGetProcModel and PubItemRemoveProcModel, so their parameters match those of the
 * application cmdlets built on the same models.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Processes.PubDesktopProc;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    [Cmdlet("New", "RASPubRDSDesktop", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#New-RASPubRDSDesktop")]
    [OutputType(typeof(PubRDSDesktop))]
    public class NewPubRDSDesktopCommand : RASCmdlet<NewPubRDSDesktopProcModel, NewPubRDSDesktopProc>
    {
    }

    /// <summary>
    /// Output is declared as a single PubRDSDesktop and not as an array.
    /// </summary>
    [Cmdlet("Get", "RASPubRDSDesktop", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubRDSDesktop")]
    [OutputType(typeof(PubRDSDesktop))]
    public class GetPubRDSDesktopCommand : RASCmdlet<PubItemGetProcModel, GetPubRDSDesktopProc>
    {
    }

    [Cmdlet("Set", "RASPubRDSDesktop", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASPubRDSDesktop")]
    public class SetPubRDSDesktopCommand : RASCmdlet<SetPubRDSDesktopProcModel, SetPubRDSDesktopProc>
    {
    }

    /// <summary>
    /// The shared remove model is paired here with RemovePubRDSDesktopProc, so the process type
    /// alone decides which kind of item the command targets.
    /// </summary>
    [Cmdlet("Remove", "RASPubRDSDesktop", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASPubRDSDesktop")]
    public class RemovePubRDSDesktopCommand : RASCmdlet<PubItemRemoveProcModel, RemovePubRDSDesktopProc>
    {
    }


}
