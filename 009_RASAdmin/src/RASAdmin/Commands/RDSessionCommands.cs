/*
 * Defines Get-RASRDSession as an empty RASCmdlet subclass, defaulting to the process's Source set
 * and declaring an array of RDSession as output.
 */
using RASAdmin.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.RDSessionProc;
using System.Management.Automation;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get,
    "RASRDSession",
    DefaultParameterSetName = GetRDSessionProc.ParameterSet_Source,
    HelpUri = "https://docs.example/ras/v21/powershell-guide/index.html#Get-RASRDSession"
    )]
    [OutputType(typeof(RDSession[]))]
    public class GetRDSessionCommand : RASCmdlet<GetRDSessionProcModel, GetRDSessionProc>
    {
    }
}
