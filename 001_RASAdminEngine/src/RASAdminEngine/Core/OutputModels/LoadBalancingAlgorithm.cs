/*
 * Load balancing algorithm: source IP (0) or cookie (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum LoadBalancingAlgorithm : uint
    {
        SourceIP,
        Cookie,
    }
}
