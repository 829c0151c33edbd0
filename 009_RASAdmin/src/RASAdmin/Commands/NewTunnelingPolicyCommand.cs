/*
 * Registers New-RASTunnelingPolicy; all behavior comes from RASCmdlet closed over
 * NewTunnelingPolicyProcModel and NewTunnelingPolicyProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Processes.TunnelingPolicyProc;

    /// <summary>
    /// Id is the fallback parameter set, and no output type is declared.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "RASTunnelingPolicy", DefaultParameterSetName = "Id", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#New-RASTunnelingPolicy")]
    public class NewTunnelingPolicyCommand : RASCmdlet<NewTunnelingPolicyProcModel, NewTunnelingPolicyProc>
    {
    }
}
