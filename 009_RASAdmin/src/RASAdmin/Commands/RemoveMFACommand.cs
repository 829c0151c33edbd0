/*
 * Exposes Remove-RASMFA with behaviour inherited from RASCmdlet. It falls back to the Id set,
 * unlike Get-RASMFA, which uses Name.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.MFAProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Remove, "RASMFA", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Remove-RASMFA", DefaultParameterSetName = "Id")]
    public class RemoveMFACommand : RASCmdlet<RemoveMFAProcModel, RemoveMFAProc>
    {
    }
}
