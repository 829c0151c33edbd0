/*
 * Declares the two AVD Get cmdlets. Each is an empty class whose work comes from RASCmdlet, closed
 * over a parameter model and a process type. The attributes set only the name, default parameter
 * set, help anchor and output type.
 */
using System.Management.Automation;

using RASAdmin.Helpers;

using RASAdminEngine.Processes.AVDProc.AVDCustomHostProc;
using RASAdminEngine.Processes.AVDProc.AVDGalleryProc;

namespace RASAdmin.Commands.AVD
{
    /// <summary>
    /// __AllParameterSets is PowerShell's name for the set that every parameter joins by default,
    /// so binding falls back to it when the supplied parameters fit more than one set.
    /// </summary>
    [Cmdlet( VerbsCommon.Get, "RASAVDCustomHost", DefaultParameterSetName = "__AllParameterSets", HelpUri = MainHelpers.HELP_LINK + "#Get-RASAVDCustomHost" )]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.AVD.AVDCustomHost [] ) )]
    public class GetAVDCustomHostCommand : RASCmdlet<GetAVDCustomHostProcModel, GetAVDCustomHostProc>
    {
    }

    [Cmdlet(VerbsCommon.Get, "RASAVDGallery", HelpUri = MainHelpers.HELP_LINK + "#Get-RASAVDGallery")]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.AVD.AVDGallery [] ) )]
    public class GetAVDGalleryCommand : RASCmdlet<GetAVDGalleryProcModel, GetAVDGalleryProc>
    {
    }
}
