/*
 * Defines the Get, Set, New, Remove and Invoke cmdlets for SAML identity providers as empty
 * RASCmdlet subclasses. Each is paired with its own model and process, and all five declare
 * SAMLIDP as output. Get and Set fall back to a Name set, Remove to an Id set and New to the
 * process's all-parameter-sets constant.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SAMLIDPProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get,
    "RASSAMLIDP",
    DefaultParameterSetName = GetSAMLIDPProc.ParameterSet_Name,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASSAMLIDP"
    )]
    [OutputType(typeof(SAMLIDP))]
    public class GetSAMLIDPCommand : RASCmdlet<GetSAMLIDPProcModel, GetSAMLIDPProc>
    {
    }

    [Cmdlet(VerbsCommon.Set,
    "RASSAMLIDP",
    DefaultParameterSetName = SetSAMLIDPProc.ParameterSet_Name,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Set-RASSAMLIDP"
    )]
    [OutputType(typeof(SAMLIDP))]
    public class SetSAMLIDPCommand : RASCmdlet<SetSAMLIDPProcModel, SetSAMLIDPProc>
    {
    }

    [Cmdlet(VerbsCommon.New,
    "RASSAMLIDP",
    DefaultParameterSetName = NewSAMLIDPProc.ParameterSet__AllParameterSets,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#New-RASSAMLIDP"
    )]
    [OutputType(typeof(SAMLIDP))]
    public class NewSAMLIDPCommand : RASCmdlet<NewSAMLIDPProcModel, NewSAMLIDPProc>
    {
    }

    [Cmdlet(VerbsCommon.Remove,
    "RASSAMLIDP",
    DefaultParameterSetName = RemoveSAMLIDPProc.ParameterSet_Id,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Remove-RASSAMLIDP"
    )]
    [OutputType(typeof(SAMLIDP))]
    public class RemoveSAMLIDPCommand : RASCmdlet<RemoveSAMLIDPProcModel, RemoveSAMLIDPProc>
    {
    }

    /// <summary>
    /// The default here is the literal "Id-Duplicate" rather than a process constant. PowerShell
    /// matches it by exact string against the parameter set names the cmdlet's parameters declare.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke,
    "RASSAMLIDP",
    DefaultParameterSetName = "Id-Duplicate",
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Invoke-RASSAMLIDP"
    )]
    [OutputType(typeof(SAMLIDP))]
    public class InvokeSAMLIDPCommand : RASCmdlet<InvokeSAMLIDPProcModel, InvokeSAMLIDPProc>
    {
    }
}
