/*
 * Registers Set-RASTunnelingPolicy; all behavior comes from RASCmdlet over
 * SetTunnelingPolicyProcModel and SetTunnelingPolicyProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.TunnelingPolicyProc;

    /// <summary>
    /// Ambiguous parameter binding falls back to the Id set; no output type is declared.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "RASTunnelingPolicy", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Set-RASTunnelingPolicy")]
    public class SetTunnelingPolicyCommand : RASCmdlet<SetTunnelingPolicyProcModel, SetTunnelingPolicyProc>
    {
    }
}
