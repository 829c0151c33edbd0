/*
 * Declares the VDI host pool cmdlets: New, Get, Set and Remove for pools; Add, Get and Remove for
 * pool members; and Get for pool status and host status. Each is an empty RASCmdlet subclass, so
 * its behaviour lives in the model and process types named as generic arguments. The two imported
 * process namespaces supply those types. Regions group the commands by the object they act on.
 */
using System.Management.Automation;

using RASAdmin.Helpers;

using RASAdminEngine.Processes.VDIHostPoolProc;
using RASAdminEngine.Processes.VDIHostProc;

namespace RASAdmin.Commands
{
    #region VDI Host Pool
    /// <summary>
    /// New and Get both declare VDIHostPool as output, so a created pool and a fetched one reach
    /// the pipeline with the same declared type.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASVDIHostPool", DefaultParameterSetName = "Name", HelpUri = MainHelpers.HELP_LINK + "#New-RASVDIHostPool")]
    [OutputType( typeof ( RASAdminEngine.Core.OutputModels.VDIHostPool ) )]
    public class NewVDIHostPoolCommand : RASCmdlet<NewVDIHostPoolProcModel, NewVDIHostPoolProc>
    {
    }

    [Cmdlet(VerbsCommon.Get, "RASVDIHostPool", DefaultParameterSetName = "Name", HelpUri = MainHelpers.HELP_LINK + "#Get-RASVDIHostPool")]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.VDIHostPool ) )]
    public class GetVDIHostPoolCommand : RASCmdlet<GetVDIHostPoolProcModel, GetVDIHostPoolProc>
    {
    }

    /// <summary>
    /// Set and Remove declare no output type; Remove defaults to the Id set, while the other pool
    /// commands default to Name.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASVDIHostPool", DefaultParameterSetName = "Name", HelpUri = MainHelpers.HELP_LINK + "#Set-RASVDIHostPool")]
    public class SetVDIHostPoolCommand : RASCmdlet<SetVDIHostPoolProcModel, SetVDIHostPoolProc>
    {
    }
    [Cmdlet(VerbsCommon.Remove, "RASVDIHostPool", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Remove-RASVDIHostPool")]
    public class RemoveVDIHostPoolCommand : RASCmdlet<RemoveVDIHostPoolProcModel, RemoveVDIHostPoolProc>
    {
    }
    #endregion

    #region VDI Host Pool Member
    /// <summary>
    /// All three member commands default to the Id set, and only Get declares an output type.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "RASVDIHostPoolMember", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Add-RASVDIHostPoolMember")]
    public class AddVDIHostPoolMemberCommand : RASCmdlet<AddVDIHostPoolMemberProcModel, AddVDIHostPoolMemberProc>
    {
    }

    [Cmdlet(VerbsCommon.Get, "RASVDIHostPoolMember", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Get-RASVDIHostPoolMember")]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.VDIHostPoolMember ) )]
    public class GetVDIHostPoolMemberCommand : RASCmdlet<GetVDIHostPoolMemberProcModel, GetVDIHostPoolMemberProc>
    {
    }

    [Cmdlet(VerbsCommon.Remove, "RASVDIHostPoolMember", DefaultParameterSetName = "Id", HelpUri = MainHelpers.HELP_LINK + "#Remove-RASVDIHostPoolMember")]
    public class RemoveVDIHostPoolMemberCommand : RASCmdlet<RemoveVDIHostPoolMemberProcModel, RemoveVDIHostPoolMemberProc>
    {
    }
    #endregion
    #region VDI Host Pool Status
    /// <summary>
    /// Pool status output is declared as an array of VDIHostPoolStatus from the nested
    /// VDI.VDIStatus output namespace, and it defaults to the Name set.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASVDIHostPoolStatus", DefaultParameterSetName = "Name", HelpUri = MainHelpers.HELP_LINK + "#Get-RASVDIHostPoolStatus")]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.VDI.VDIStatus.VDIHostPoolStatus [] ) )]
    public class GetVDIHostPoolStatusCommand : RASCmdlet<GetVDIHostPoolStatusProcModel, GetVDIHostPoolStatusProc>
    {
    }
    #endregion

    #region VDI Host Status
    /// <summary>
    /// Host status defaults to the ProviderId set and declares an array of VDIHostSysInfo rather
    /// than a status type of its own.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASVDIHostStatus", DefaultParameterSetName = "ProviderId", HelpUri = MainHelpers.HELP_LINK + "#Get-RASVDIHostStatus")]
    [OutputType( typeof( RASAdminEngine.Core.OutputModels.VDIHostSysInfo [] ) )]
    public class GetVDIHostStatusCommand : RASCmdlet<GetVDIHostStatusProcModel, GetVDIHostStatusProc>
    {
    }
    #endregion
}
