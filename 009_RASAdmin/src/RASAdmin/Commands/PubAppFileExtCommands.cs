/*
 * Declares the Set, Get, Add and Remove cmdlets for the file extension settings of published
 * applications. The bodies are empty, so behaviour comes from the RASCmdlet base together with the
 * paired model and process types from the PubAppProc namespace. The Cmdlet attribute alone fixes
 * the verb-noun name that PowerShell exposes.
 */
using RASAdmin.Helpers;
using System.Management.Automation;
using RASAdminEngine.Processes.PubAppProc;
using RASAdminEngine.Core.OutputModels;

namespace RASAdmin.Commands
{
    /// <summary>
    /// With DefaultParameterSetName set to Id, PowerShell chooses the Id parameter set whenever the
    /// supplied arguments would fit more than one set.
    /// </summary>
    [Cmdlet("Set", "RASPubAppFileExt", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASPubAppFileExt")]
    public class SetPubAppFileExtCommand : RASCmdlet<SetPubAppFileExtProcModel, SetPubAppFileExtProc>
    {
    }

    [Cmdlet("Get", "RASPubAppFileExt", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASPubAppFileExt")]
    [OutputType(typeof(PubFileExtSettings[]))]
    public class GetPubAppFileExtCommand : RASCmdlet<GetPubAppFileExtProcModel, GetPubAppFileExtProc>
    {
    }

    [Cmdlet("Add", "RASPubAppFileExt", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Add-RASPubAppFileExt")]
    public class AddPubAppFileExtCommand : RASCmdlet<AddPubAppFileExtProcModel, AddPubAppFileExtProc>
    {
    }

    [Cmdlet("Remove", "RASPubAppFileExt", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASPubAppFileExt")]
    public class RemovePubAppFileExtCommand : RASCmdlet<RemovePubAppFileExtProcModel, RemovePubAppFileExtProc>
    {
    }
}
