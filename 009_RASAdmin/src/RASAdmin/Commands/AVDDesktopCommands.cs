/*
 * Defines the Get, Remove and Set cmdlets for a published AVD desktop. Each class is empty and
 * gets its behaviour from RASCmdlet, closed over an input model type and a process type. The
 * attributes only register the verb-noun name, the default parameter set and, for Get, the
 * declared output type.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Processes.PubDesktopProc;
using RASAdminEngine.Processes.PublishingProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Get falls back to the "Name" set, while Remove and Set fall back to "Id".
    /// </summary>
    [Cmdlet(VerbsCommon.Get,
    "RASPubAVDDesktop",
    DefaultParameterSetName = "Name",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASPubAVDDesktop"
    )]
    [OutputType(typeof(RASAdminEngine.Core.OutputModels.PubAVDDesktop))]
    public class GetPubAVDDesktopCommand : RASCmdlet<PubItemGetProcModel, GetPubAVDDesktopProc>
    {
    }

    [Cmdlet(VerbsCommon.Remove,
    "RASPubAVDDesktop",
    DefaultParameterSetName = "Id",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Remove-RASPubAVDDesktop"
    )]
    public class RemovePubAVDDesktopCommand : RASCmdlet<PubItemRemoveProcModel, RemovePubAVDDesktopProc>
    {
    }

    [Cmdlet(VerbsCommon.Set,
    "RASPubAVDDesktop",
    DefaultParameterSetName = "Id",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Set-RASPubAVDDesktop"
    )]
    public class SetPubAVDDesktopCommand : RASCmdlet<SetPubAVDDesktopProcModel, SetPubAVDDesktopProc>
    {
    }
}
