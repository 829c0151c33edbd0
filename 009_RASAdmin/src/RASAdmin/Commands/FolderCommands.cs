/*
 * Defines the New, Get, Set and Remove cmdlets for published folders. Each one is an empty
 * subclass of RASCmdlet, paired with a model type and a process type. Get and Remove reuse the
 * shared PubItemGetProcModel and PubItemRemoveProcModel, while New and Set have folder-specific
 * models.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Processes.PubFolderProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    /// <summary>
    /// No DefaultParameterSetName is given, so PowerShell uses its implicit all-parameter-sets
    /// default when binding New-RASPubFolder.
    /// </summary>
    [Cmdlet(VerbsCommon.New,
    "RASPubFolder",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#New-RASPubFolder")]
    [OutputType(typeof(PubFolder))]
    public class NewPubFolderCommand : RASCmdlet<NewPubFolderProcModel, NewPubFolderProc>
    {
    }

    [Cmdlet(VerbsCommon.Get,
    "RASPubFolder",
    DefaultParameterSetName = "Name",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASPubFolder"
    )]
    [OutputType(typeof(PubFolder))]
    public class GetPubFolderCommand : RASCmdlet<PubItemGetProcModel, GetPubFolderProc>
    {
    }

    /// <summary>
    /// Sealed, unlike its sibling cmdlets, so no class can derive from this Set cmdlet.
    /// </summary>
    [Cmdlet(VerbsCommon.Set,
    "RASPubFolder",
    DefaultParameterSetName = "Id",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Set-RASPubFolder"
    )]
    public sealed class SetPubFolderCommand : RASCmdlet<SetPubFolderProcModel, SetPubFolderProc>
    {
    }

    [Cmdlet(VerbsCommon.Remove,
    "RASPubFolder",
    DefaultParameterSetName = "Id",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Remove-RASPubFolder"
    )]
    public class RemovePubFolderCommand : RASCmdlet<PubItemRemoveProcModel, RemovePubFolderProc>
    {
    }
}
