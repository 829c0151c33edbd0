/*
 * Defines Get-RASPubItemStatus as an empty RASCmdlet subclass, defaulting to the process's Source
 * parameter set and declaring an array of PubItemStatus as output.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PublishingProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get,
    "RASPubItemStatus",
    DefaultParameterSetName = GetPubItemStatusProc.ParameterSetName_Source,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASPubItemStatus"
    )]
    [OutputType(typeof(PubItemStatus[]))]
    public class GetPubItemStatusCommand : RASCmdlet<GetPubItemStatusProcModel, GetPubItemStatusProc>
    {
    }
}
