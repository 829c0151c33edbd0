/*
 * Exposes Get-RASLetsEncryptEULA, inheriting all behaviour from RASCmdlet. OutputType declares a
 * plain string rather than a settings object.
 */
using System.Management.Automation;
using RASAdmin.Helpers;
using RASAdminEngine.Processes.LetsEncryptSettingsProc;

namespace RASAdmin.Commands
{
    [Cmdlet(VerbsCommon.Get, "RASLetsEncryptEULA", HelpUri = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html#Get-RASLetsEncryptEULA")]
    [OutputType(typeof(string))]
    public class GetLetsEncryptEULACommand : RASCmdlet<GetLetsEncryptEULAProcModel, GetLetsEncryptEULAProc>
    {
    }
}
