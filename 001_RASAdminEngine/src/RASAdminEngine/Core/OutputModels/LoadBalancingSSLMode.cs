/*
 * SSL handling in load balancing: offloading (0) or passthrough (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum LoadBalancingSSLMode : uint
    {
        SSLOffloading,
        SSLPassthrough,
    }
}
