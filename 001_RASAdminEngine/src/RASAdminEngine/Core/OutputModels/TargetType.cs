/*
 * Server groups an action targets, by fixed codes. AllServers is 0, and ForceAllAgents uses the
 * all-ones value 0xffffffff.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum TargetType : uint
    {
        AllServers = 0,
        RDSHostPools = 0x00000010,
        VDIHostPools = 0x0000000a,
        AVDHostPools = 0x00000041,
        RemotePCs = 0x00000005,
        SecureGateways = 0x00000003,
        Brokers = 0x00000007,
        EnrollmentServers = 0x0000002E,
        ForceAllAgents = 0xffffffff,
    };
}
