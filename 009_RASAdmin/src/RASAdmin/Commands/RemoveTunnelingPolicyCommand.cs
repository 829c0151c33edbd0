/*
 * Registers Remove-RASTunnelingPolicy; all behavior comes from RASCmdlet over
 * RemoveTunnelingPolicyProcModel and RemoveTunnelingPolicyProc.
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
    [Cmdlet(VerbsCommon.Remove, "RASTunnelingPolicy", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Remove-RASTunnelingPolicy")]
    public class RemoveTunnelingPolicyCommand : RASCmdlet<RemoveTunnelingPolicyProcModel, RemoveTunnelingPolicyProc>
    {
    }
}
