/*
 * Registers Get-RASTunnelingPolicy; parameters and processing come from RASCmdlet closed over
 * GetTunnelingPolicyProcModel and GetTunnelingPolicyProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.TunnelingPolicyProc;

    /// <summary>
    /// Name is the fallback parameter set; the declared output is the array type TunnelingPolicy[]
    /// rather than the element type.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASTunnelingPolicy", DefaultParameterSetName = "Name", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASTunnelingPolicy")]
    [OutputType(typeof(TunnelingPolicy[]))]
    public class GetTunnelingPolicyCommand : RASCmdlet<GetTunnelingPolicyProcModel, GetTunnelingPolicyProc>
    {
    }
}
