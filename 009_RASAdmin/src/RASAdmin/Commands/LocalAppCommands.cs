/*
 * Defines the New, Get, Remove and Set cmdlets for published local apps as empty RASCmdlet
 * subclasses. Unlike the folder and AVD desktop Get and Remove cmdlets, all four here use their
 * own local-app models rather than the shared publishing models.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels.Publishing.PubLocalApp;
using RASAdminEngine.Processes.PubLocalAppProc;
using RASAdminEngine.Processes.PublishingProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.New,
    "RASPubLocalApp",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#New-RASPubLocalApp")]
    [OutputType(typeof(PubLocalApp))]
    public class NewPubLocalAppCommand : RASCmdlet<NewPubLocalAppProcModel, NewPubLocalAppProc>
    {
    }

    [Cmdlet(VerbsCommon.Get,
    "RASPubLocalApp",
    DefaultParameterSetName = "Name",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASPubLocalApp"
    )]
    [OutputType(typeof(PubLocalApp))]
    public class GetPubLocalAppCommand : RASCmdlet<GetPubLocalAppProcModel, GetPubLocalAppProc>
    {
    }

    /// <summary>
    /// The default set name comes from a constant on the process class. That keeps it in step with
    /// the set names its parameters use, since PowerShell matches parameter sets by exact string.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove,
    "RASPubLocalApp",
    DefaultParameterSetName = RemovePubLocalAppProc.ParameterSetName_Id,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Remove-RASPubLocalApp"
    )]
    public class RemovePubLocalAppCommand : RASCmdlet<RemovePubLocalAppProcModel, RemovePubLocalAppProc>
    {
    }

    [Cmdlet(VerbsCommon.Set,
    "RASPubLocalApp",
    DefaultParameterSetName = SetPubLocalAppProc.ParameterSetName_Id,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Set-RASPubLocalApp"
    )]
    public class SetPubLocalAppCommand : RASCmdlet<SetPubLocalAppProcModel, SetPubLocalAppProc>
    {
    }
}
