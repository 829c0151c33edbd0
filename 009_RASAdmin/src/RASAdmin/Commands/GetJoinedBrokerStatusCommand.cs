/*
 * Registers Get-RASJoinedBrokerStatus as an empty subclass whose behavior is inherited from
 * RASCmdlet over GetJoinedBrokerStatusProcModel and GetJoinedBrokerStatusProc.
 */
namespace RASAdmin.Commands
{
    using System.Management.Automation;
    using RASAdmin.Helpers;
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Processes.TenantBrokerProc;

    /// <summary>
    /// OutputType is metadata for tooling and help; PowerShell does not check emitted objects
    /// against JoinedBrokerStatus.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "RASJoinedBrokerStatus", HelpUri = "https://docs.example/ras/v21/RASAdmin/index.html#Get-RASJoinedBrokerStatus")]
    [OutputType(typeof(JoinedBrokerStatus))]
    public class GetJoinedBrokerStatusCommand : RASCmdlet<GetJoinedBrokerStatusProcModel, GetJoinedBrokerStatusProc>
    {
    }
}
