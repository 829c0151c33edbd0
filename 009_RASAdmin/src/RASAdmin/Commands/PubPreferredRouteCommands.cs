/*
 * Defines the Add, Get, Set and Remove cmdlets for a published item's preferred routes. Each class
 * is empty, and its behaviour comes from RASCmdlet with a route-specific model and process. Each
 * default parameter set name is read from a constant on the matching process class.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PubPreferredRouteProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// Add, Set and Remove read a constant named ParameterSet_Id, while Get reads one named
    /// ParameterSetName_Id. Each is taken from its own process class.
    /// </summary>
    [Cmdlet(VerbsCommon.Add,
    "RASPubItemPreferredRoute",
    DefaultParameterSetName = AddPubItemPreferredRouteProc.ParameterSet_Id,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Add-RASPubItemPreferredRoute"
    )]
    public class AddPubItemPreferredRouteCommand : RASCmdlet<AddPubItemPreferredRouteProcModel, AddPubItemPreferredRouteProc>
    {
    }

    /// <summary>
    /// Only Get declares an output type. It is an array of PubPreferredRoute, which PowerShell
    /// records as metadata and does not check against what is actually written.
    /// </summary>
    [Cmdlet(VerbsCommon.Get,
    "RASPubItemPreferredRoute",
    DefaultParameterSetName = GetPubItemPreferredRouteProc.ParameterSetName_Id,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASPubItemPreferredRoute"
    )]
    [OutputType(typeof(PubPreferredRoute[]))]
    public class GetPubItemPreferredRouteCommand : RASCmdlet<GetPubItemPreferredRouteProcModel, GetPubItemPreferredRouteProc>
    {
    }

    [Cmdlet(VerbsCommon.Set,
    "RASPubItemPreferredRoute",
    DefaultParameterSetName = SetPubItemPreferredRouteProc.ParameterSet_Id,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Set-RASPubItemPreferredRoute"
    )]
    public class SetPubItemPreferredRouteCommand : RASCmdlet<SetPubItemPreferredRouteProcModel, SetPubItemPreferredRouteProc>
    {
    }

    [Cmdlet(VerbsCommon.Remove,
    "RASPubItemPreferredRoute",
    DefaultParameterSetName = RemovePubItemPreferredRouteProc.ParameterSet_Id,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Remove-RASPubItemPreferredRoute"
    )]
    public class RemovePubItemPreferredRouteCommand : RASCmdlet<RemovePubItemPreferredRouteProcModel, RemovePubItemPreferredRouteProc>
    {
    }
}
