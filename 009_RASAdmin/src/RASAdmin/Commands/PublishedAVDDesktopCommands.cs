/*
 * Defines only the New cmdlet for published AVD desktops, an empty RASCmdlet subclass whose work
 * lies in NewPubAVDDesktopProc and its model.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Processes.PubDesktopProc;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    [Cmdlet("New", "RASPubAVDDesktop", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#New-RASPubAVDDesktop")]
    [OutputType(typeof(PubAVDDesktop))]
    public class NewPubAVDDesktopCommand : RASCmdlet<NewPubAVDDesktopProcModel, NewPubAVDDesktopProc>
    {
    }

}
