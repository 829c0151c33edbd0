/*
 * AVD host pool load balancing types, implicitly numbered 0 to 2.
 */
namespace RASAdminEngine.Core.OutputModels.AVD
{
    public enum LoadBalancerType : uint
    {
        BreadthFirst,
        DepthFirst,
        Persistent,
    }
}
